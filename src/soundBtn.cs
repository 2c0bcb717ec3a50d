/*
 * Toggles game sound on click and shows the matching button texture for the shared
 * ManagerPlatformer.zvuk flag.
 */
using UnityEngine;

[System.Serializable]
public class soundBtn : MonoBehaviour {

	public void Start () {
		// The texture is set at start to match whatever sound state the manager already holds.
		if(ManagerPlatformer.zvuk)
			gameObject.guiTexture.texture=(Texture)Resources.Load("buttonSound");
		else
			gameObject.guiTexture.texture=(Texture)Resources.Load("buttonSoundOff");
	}
	
	public void Update () {
	}
	
	public void OnMouseDown(){
		if(ManagerPlatformer.zvuk)
		{
			// Sound is muted through the global listener volume, which affects all audio, and the
			// flag is updated to match.
			AudioListener.volume=0;
			ManagerPlatformer.zvuk=false;
			gameObject.guiTexture.texture=(Texture)Resources.Load("buttonSoundOff");
			
		}
		else
		{
			AudioListener.volume=1;
			ManagerPlatformer.zvuk=true;
			gameObject.guiTexture.texture=(Texture)Resources.Load("buttonSound");
			
		}
	}
}
