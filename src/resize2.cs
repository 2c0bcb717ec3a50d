using UnityEngine;

[System.Serializable]
public class resize2 : MonoBehaviour {
     private GUIText myGUITexture;
     public void Awake () {
     myGUITexture = (GUIText)gameObject.GetComponent("GUIText");
     }

     public void Start () {
 	 float scrWidth = Screen.width;
 	 float scaler = scrWidth / 760;
 	 myGUITexture.fontSize= (int)(myGUITexture.fontSize*scaler);                                    
     }
}
