using UnityEngine;

[System.Serializable]
public class reklame : MonoBehaviour {


	public void Start () {
	
	}
	
	public void Update () {

	}
}
