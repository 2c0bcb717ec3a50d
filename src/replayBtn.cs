/*
 * Restarts the game by showing the loading overlay and loading scene 0.
 */
using UnityEngine;

[System.Serializable]
public class replayBtn : MonoBehaviour {

	public void Start () {
	}
	
	public void Update () {
	}
	
	public void OnMouseDown(){
		// The overlay is centred before the load so it covers the screen while the scene loads.
		GameObject.Find("loading").transform.position=new Vector3(0.5f,0.5f,50);
		Application.LoadLevel(0);
	}
}
