/*
 * Turns a pointer press and release into svajp, "left", "right", "up" or "down" by the longer
 * axis, for the release frame only; a move of minDuljina or less gives the empty string.
 */
using UnityEngine;

[System.Serializable]
public class SwipeScript : MonoBehaviour {
	
	public string svajp = "";
	public float minDuljina = 50;
	private Vector3 pocetak;
	
	public void Update () {
		svajp = "";
		if(Input.GetMouseButtonDown(0))
			pocetak = Input.mousePosition;
		if(Input.GetMouseButtonUp(0))
		{
			var pomak = Input.mousePosition - pocetak;
			if(Mathf.Abs(pomak.x) > Mathf.Abs(pomak.y))
			{
				if(Mathf.Abs(pomak.x) > minDuljina)
					svajp = pomak.x > 0 ? "right" : "left";
			}
			else if(Mathf.Abs(pomak.y) > minDuljina)
				svajp = pomak.y > 0 ? "up" : "down";
		}
	}
}
