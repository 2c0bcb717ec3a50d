/*
 * Moves the character each frame from an input direction and a jump flag, with gravity, through
 * the CharacterController found in Awake; while paused, input is ignored and the character comes
 * to rest once grounded.
 */
using UnityEngine;

[System.Serializable]
public class CharacterMotor : MonoBehaviour {
	
	public bool mrtav;
	public bool paused;
	public string mode;
	public bool inputJump;
	public Vector3 inputMoveDirection;
	public Vector3 velocity;
	public float maxForwardSpeed = 10;
	public float jumpSpeed = 100;
	public float gravity = 200;
	public CharacterController controller;
	
	public void Awake () {
		controller = (CharacterController)GetComponent(typeof(CharacterController));
	}
	
	public void Update () {
		if(!paused)
		{
			velocity.x = inputMoveDirection.x*maxForwardSpeed;
			velocity.z = inputMoveDirection.z*maxForwardSpeed;
			if(inputJump && controller.isGrounded)
				velocity.y = jumpSpeed;
		}
		// Gravity applies even when paused, so a paused character still falls to the ground.
		velocity.y -= gravity*Time.deltaTime;
		controller.Move(velocity*Time.deltaTime);
		if(controller.isGrounded && velocity.y < 0)
		{
			velocity.y = 0;
			if(paused)
				velocity = Vector3.zero;
		}
	}
	
	public void SetVelocity (Vector3 novaBrzina) {
		velocity = novaBrzina;
	}
}
