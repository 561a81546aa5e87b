/*
 * A horizontal slider drawn with immediate-mode GUI: a label with the rounded percent, a thin line
 * and a square knob. A tap on the bar moves the knob to the tapped point and reports the change.
 */
using UnityEngine;

public class SD_GUI_Slider_A {
	public Rect rectLabel;
	public Rect rectBar;
	public Rect rectWindow;
	public string label;
	public float percent;
	
	// Returns true when a tap on the bar sets a new value.
	public bool OnGUI ( float posY ) {
		// The percent is rounded half up, so 0.375 shows as 38.
		GUI.Label(new Rect(rectLabel.x, posY, rectLabel.width, rectLabel.height), label + " : " + LanguageManager.Int((int)Mathf.Floor(percent * 100 + 0.5f)) + "%", _GUISkin.main.FindStyle("MenuLabel"));
		
		Rect bar = new Rect(rectBar.x, posY, rectBar.width, rectBar.height);
		GUI.DrawTexture(new Rect(bar.x, bar.y + bar.height / 2, bar.width, 2), _GUI.texRgbWhite, ScaleMode.StretchToFill);
		// The knob is a square as tall as the bar, so it travels the bar width minus its height.
		GUI.DrawTexture(new Rect(bar.x + (bar.width - bar.height) * percent, bar.y, bar.height, bar.height), _GUI.texSlider);
		
		if(GUI.Button(bar, string.Empty, _GUISkin.empty.button)){
			// Mouse x is in screen pixels, so the window and bar offsets and half the knob are
			// removed. For a window at 1000, a bar at 300 that is 500 wide and 100 tall, and the
			// mouse at 1500: (1500-1000-300-50)/400 = 0.375.
			percent = Mathf.Clamp((Input.mousePosition.x - rectWindow.x - bar.x - bar.height / 2) / (bar.width - bar.height), 0, 1);
			return true;
		}
		return false;
	}
}
