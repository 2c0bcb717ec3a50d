/*
 * While the static krenuo is set, each LateUpdate turns this object about y toward the target
 * shifted pomeraj along x, by damping times deltaTime of the remaining angle.
 */
using UnityEngine;

[System.Serializable]
public class SmoothLookAt : MonoBehaviour {
	
	public static float pomeraj;
	public static bool krenuo;
	public Transform target;
	public float damping = 6;
	
	public void LateUpdate () {
		if(krenuo)
		{
			var smer = target.position + new Vector3(pomeraj, 0, 0) - transform.position;
			var ugao = transform.eulerAngles;
			ugao.y = Mathf.LerpAngle(ugao.y, Mathf.Atan2(smer.x, smer.z)*Mathf.Rad2Deg, Time.deltaTime*damping);
			transform.eulerAngles = ugao;
		}
	}
}
