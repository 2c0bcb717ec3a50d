/*
 * Forwards ad requests and ad display calls to AdService.
 */
using UnityEngine;

[System.Serializable]
public class reklame : MonoBehaviour {


	public void Start () {
	
	}
	
	public void Update () {

	}
	
	public void zatraziAd () {
		AdService.Request();
	}
	
	public void showAd () {
		AdService.Show();
	}
}
