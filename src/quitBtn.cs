/*
 * Quits the application when its object is clicked.
 */
using UnityEngine;

[System.Serializable]
public class quitBtn : MonoBehaviour {

	public void Start () {
	
	}
	
	public void Update () {
	
	}
	
	public void OnMouseDown(){
		Application.Quit();
	}
}
