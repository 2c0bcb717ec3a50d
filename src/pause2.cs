/*
 * Looks up the motor on the "pepa" object at start and does nothing further.
 */
using UnityEngine;

[System.Serializable]
public class pause2 : MonoBehaviour {
	
		public CharacterMotor motor;
		public void Start () {
			motor= (CharacterMotor)GameObject.Find("pepa").GetComponent(typeof(CharacterMotor));
		}
		public void Update () {
		
		}
}
