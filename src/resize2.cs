/*
 * Scales a GUIText font size in proportion to the screen width, taking 760 pixels as the design
 * width.
 */
using UnityEngine;

[System.Serializable]
public class resize2 : MonoBehaviour {
     private GUIText myGUIText;
     public void Awake () {
     myGUIText = (GUIText)gameObject.GetComponent("GUIText");
     }

     public void Start () {
 	 float scrWidth = Screen.width;
 	 float scaler = scrWidth / 760;
 	 // The cast drops fractions: size 20 on a 684-pixel screen gives 18.
 	 myGUIText.fontSize= (int)(myGUIText.fontSize*scaler);                                    
     }
}
