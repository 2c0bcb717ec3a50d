/*
 * Spins its object around the world up axis at 40 degrees per second.
 */
using UnityEngine;

[System.Serializable]
public class rotacija : MonoBehaviour {

	public void Start () {
	
	}
	
	public void Update () {
	
 		transform.Rotate(Vector3.up * Time.deltaTime * 40,Space.World);

	}
}
