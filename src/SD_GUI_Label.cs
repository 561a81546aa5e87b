using UnityEngine;

public class SD_GUI_Label {
    public string name; // The name is the corresponding name in LanguageManager (you can change the label)
	
    public Rect rect; // The final label Rect, according to the orientation of the screen
    public Rect rectPortrait; // The label Rect, if the orientation is Portrait
    public Rect rectLandscape; // The label Rect, if the orientation is Landscape
	
    public void InitForScreenRotation(bool isVertical) {
        // Reset the good position
        if(isVertical) {
            this.rect = rectPortrait;
        }
        else {
            this.rect = rectLandscape;
        }
    }
}
