using UnityEngine;

public class SD_GUI_MessageBoxA {
    public bool isActive; // true if the Message box is running, false if not
    public bool showToContinueLabel; // If true, show "Press ... to continue"
    public Texture2D texBGC; // The MessageBox background texture
    private Rect rectBGC; // MessageBox background size and position
    public Rect rectLabel; // The label containing the text in LanguageManager
    public Rect rectLabelContinue; // The label containing the "Press ... to continue"
    public float lineHeight; // The height of a line in pixel
    public bool centerTop;
    public bool centerMiddle;
    private float minWidth = 0;

    public static string text; // The corresponding text in LanguageManager

    public bool OnGUI() {
        // Display the background first
        GUI.DrawTexture(rectBGC, texBGC, ScaleMode.StretchToFill);
        // Display the text (related to current language)
		
        GUI.Label(rectLabel, text, _GUISkin.main.FindStyle("InGameInstruction"));
		
        //display "Press ... to continue" only if showToContinueLabel is true
        if(showToContinueLabel && !AppRun.isGamePaused) {
            GUI.color = new Color(1f, 1f, 1f, 0.5f);
			
            if(GUI.Button(rectLabelContinue, ("(" + LanguageManager.misc["PressToContinue"] + ")"), _GUISkin.main.FindStyle("InGameInstructionButton"))) {
                GUI.color = Color.white;
                return true; // We click once on the screen, we can leave the MessageBox
            }
			
            GUI.color = Color.white;
        }
		
        return false;
    }
	
    //edits the text displayed by wrapping
    public void EditText(bool toContinueLabel, string _text) {
        showToContinueLabel = toContinueLabel;
        text = _text;
		
        if(showToContinueLabel) {
            text += "\n\n";
        }
    }
	
    public void SetRectBGC(float x, float y) {
        string[] splited = text.Split("\n"[0]);
        int nbLine = splited.Length;
        int longestLine = 0;
		
        foreach(string line in splited) {
            if(line.Length > longestLine) {
                longestLine = line.Length;
            }
        }
		
        longestLine = Mathf.Clamp(longestLine, 25, 10000);//limit the max width of the bgcolor
        float coef = 23;
		
        if(LanguageManager.current == "CH" || LanguageManager.current == "JP") {
            coef = 40;
        }		
		
        coef *= _GuiCore.coefSize;
		
        rectLabel = rectBGC = new Rect(x, y, longestLine * coef, this.lineHeight * nbLine);
        rectLabel.width -= _GuiCore.coefSize * 100; // Margin between left/right border and label
		
        if(this.centerTop) {
            this.rectBGC.x = (_GuiCore.screenSize.x - this.rectBGC.width) / 2;
            this.rectBGC.y = _GUI.statusBarHeight;
			
            this.rectLabel.x = (_GuiCore.screenSize.x - this.rectLabel.width) / 2;
            this.rectLabel.y = _GUI.statusBarHeight;
        }
        else if(this.centerMiddle) {
            this.rectBGC.x 	 = (_GuiCore.screenSize.x - this.rectBGC.width) / 2;
            this.rectBGC.y 	 = (_GuiCore.screenSize.y - this.rectBGC.height) / 2;
			
            this.rectLabel.x = (_GuiCore.screenSize.x - this.rectLabel.width) / 2;
            this.rectLabel.y = (_GuiCore.screenSize.y - this.rectLabel.height) / 2;
        }
        else {
            this.rectLabel.x = this.rectBGC.x + ((this.rectBGC.width - this.rectLabel.width) / 2);			
        }
		
        this.minWidth = 1000 * _GuiCore.coefSize;
		
        this.rectBGC.width = Mathf.Clamp(this.rectBGC.width, this.minWidth, 100000000);
        if(this.centerTop || this.centerMiddle) this.rectBGC.x = (_GuiCore.screenSize.x - this.rectBGC.width) / 2;
        this.rectLabelContinue = new Rect(0, this.rectBGC.y + this.rectBGC.height - (this.lineHeight * 2), this.minWidth, this.lineHeight * 1.5f);
        this.rectLabelContinue.x = this.rectBGC.x + ((this.rectBGC.width - this.rectLabelContinue.width) / 2);
    }
	
    public void Reset() {
        centerTop = centerMiddle = false;
    }
}
