/*
 * Scales a GUITexture's pixel rectangle in proportion to the screen width, taking 480 pixels as
 * the design width.
 */
using UnityEngine;

[System.Serializable]
public class resize : MonoBehaviour {
     private GUITexture myGUITexture;

     public void Awake () {
     // Awake fetches the texture before Start uses it.
     myGUITexture = (GUITexture)gameObject.GetComponent("GUITexture");
     }

     public void Start () {
 	 float scrWidth = Screen.width;
 	 // For example, a 960-pixel-wide screen gives a factor of 2, doubling position and size.
 	 float scaler = scrWidth / 480;
 	 myGUITexture.pixelInset= new Rect( myGUITexture.pixelInset.x*scaler,
                                    myGUITexture.pixelInset.y*scaler,
                                    myGUITexture.pixelInset.width*scaler, 
                                    myGUITexture.pixelInset.height*scaler);
                                    
     }
}
