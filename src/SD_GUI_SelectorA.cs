/*
 * Draws its texture stretched over rect; isActive is not checked here.
 */
using UnityEngine;

public class SD_GUI_SelectorA {

    public bool isActive;
    public Texture2D texture;
    public Rect rect;
	
    public void OnGUI() {
		
        // Display the background
        GUI.DrawTexture(this.rect, texture, ScaleMode.StretchToFill);
    }
}
