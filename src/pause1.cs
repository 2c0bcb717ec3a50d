/*
 * Pauses or resumes the game by toggling the global time scale and the motor's paused flag. This
 * happens when the object is clicked, or on Android when Menu or Escape is released; Home quits.
 */
using UnityEngine;

[System.Serializable]
public partial class pause1 : MonoBehaviour {
	public CharacterMotor motor;
	public void Start () {
		motor= (CharacterMotor)GameObject.Find("pepa").GetComponent(typeof(CharacterMotor));
	}
	
	public void OnGUI () {
		if(Application.platform == RuntimePlatform.Android){
        Event evt = Event.current;
        switch (evt.type) {
            case EventType.KeyUp:
                switch(evt.keyCode) {
                case KeyCode.Menu:
                    pauseGame();
                    // Marking the event as used stops other OnGUI handlers from reacting to the
                    // same key.
                    evt.Use();
                    break;
                case KeyCode.Home:
                	Application.Quit();
                    evt.Use();
                    break;
                case KeyCode.Escape:
                    pauseGame();
                    evt.Use();
                    break;
                }
                break;
            }
        }
	}
	
	public void OnMouseDown () {
		pauseGame();
	}
	
	public void pauseGame () {
		// Toggles the state: a running game (time scale above 0) becomes paused with scale 0, and
		// a paused one resumes at scale 1.
		motor.paused = Time.timeScale > 0;
		Time.timeScale = motor.paused ? 0 : 1;
	}
}
