using UnityEngine;

public class SD_GUI_ButtonAllie {
    public Texture tex;			// The texture to display
    public Texture texDefault;
    public Texture texOn;
    public Texture texOff;
    public bool state;			// The state ON/OFF
	
    public Rect rect; // Texture corners position on screen
    public Rect rectPortrait;
    public Rect rectLandscape;
	
    // GUITexture Feature
    public GameObject go;
    public GUITexture guiTexture; // The related guiTexture
	
    public Rect guiTextureRectPortrait;
    public Rect guiTextureRectLandscape;
	
    // Set the new rect according the current screen layout
    // the button is set according the bottom right corner
    public void SetRect(Vector2 screenSize, Rect rect) {
        // Set the two position for Portrait and Landscape
		
        int xw, xh;
        if(screenSize.x > screenSize.y) {
            xw = (int) screenSize.x;
            xh = (int) screenSize.y;
        }
        else {
            xw = (int) screenSize.y;
            xh = (int) screenSize.x;
        }
		
        this.rectLandscape = new Rect(rect.x,
                                      xh - rect.y,
                                      rect.width,
                                      rect.height);
		
        this.rectPortrait = new Rect(rect.x,
                                     xw - rect.y,
                                     rect.width,
                                     rect.height);
		
        guiTextureRectLandscape = new Rect(rect.x,
                                           0,
                                           rect.width,
                                           rect.height);
		
        guiTextureRectPortrait = new Rect(rect.x,
                                          0,
                                          rect.width,
                                          rect.height);
    }
	
    // Set the texture
    public void SetTexture(bool _state) {
        if(_state) {
            this.tex = this.texOn;
        }
        else {
            this.tex = this.texOff;
        }
    }
	
    // Initialize GameObject for this button
    public GameObject SetGo() {// Initialize the go parameters
        go.transform.localScale = Vector3.zero;
		
        // Set up creating component GUITexture
        guiTexture = go.AddComponent<GUITexture>();
		
        return go;
    }
	
    // Init for a screen rotation
    public void InitForScreenRotation(bool isVertical) {
        // Reset the good position
        if(isVertical) {
            this.rect = rectPortrait;
            this.guiTexture.pixelInset = guiTextureRectPortrait;
        }
        else {
            this.rect = rectLandscape;
            this.guiTexture.pixelInset = guiTextureRectLandscape;
        }
    }
}
