/*
 * Starts an easy-mode run when clicked. Start marks the motor dead so the runner stays still
 * behind the menu, and hides the coin meter. The first click in a session shows the instructions
 * for four seconds before starting. Later clicks start at once. Starting hides the menu objects,
 * plays the run animation and sets SmoothLookAt.krenuo.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class starter : MonoBehaviour {
	
	public CharacterMotor motor;
	
	public void Start () {
		motor= (CharacterMotor)GameObject.Find("pepa").GetComponent(typeof(CharacterMotor));
		// While mrtav is true, joystick keeps the motor's move input at zero, which holds the
		// character at the menu.
		motor.mrtav=true;
		
		 GameObject.Find("coinMeter").guiTexture.enabled=false;
	}
	
	public void Update ()  {
		
	}
	
	public void OnMouseDown () {
		if(!ManagerPlatformer.pokazaoIns)
		StartCoroutine(dajInstrukcije());
		else
		{
		GameObject.Find("coinMeter").guiTexture.enabled=true;
		
		GameObject.Find("logo").SetActive(false);
		GameObject.Find("playBtn").SetActive(false);
		GameObject.Find("playBtn2").SetActive(false);
		// The mode must be set before mrtav is cleared, because joystick picks the base speed from
		// it on the first living frame.
		motor.mode = "easy";
		motor.mrtav=false;
		
				GameObject.Find("pepa").animation.Play("Trk");
		SmoothLookAt.krenuo=true;
		}
	}
	public IEnumerator dajInstrukcije(){
		motor.mode = "easy";
		// The flag is set straight away, so a second click during the four-second display takes
		// the direct-start branch.
		ManagerPlatformer.pokazaoIns=true;
		iTween.MoveTo(GameObject.Find("instructions"), iTween.Hash("position", new Vector3(0.5f,0.5f,50), "easetype", iTween.EaseType.easeOutQuad,"time", 0.2f));
		// The instructions stay centred for four seconds, then slide out to x 2 before play
		// begins.
		yield return new WaitForSeconds(4);
		
		iTween.MoveTo(GameObject.Find("instructions"), iTween.Hash("position", new Vector3(2,0.5f,50), "easetype", iTween.EaseType.easeOutQuad,"time", 0.5f));
		GameObject.Find("coinMeter").guiTexture.enabled=true;
		
		GameObject.Find("logo").SetActive(false);
		GameObject.Find("playBtn").SetActive(false);
		GameObject.Find("playBtn2").SetActive(false);
		motor.mrtav=false;
				GameObject.Find("pepa").animation.Play("Trk");
		SmoothLookAt.krenuo=true;
	}
}
