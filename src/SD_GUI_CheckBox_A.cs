/*
 * Immediate-mode checkbox that must be drawn from OnGUI every frame. It draws its label and a
 * toggle button at posY, so rows can be stacked or scrolled, and it flips state on each click.
 */
using UnityEngine;

public class SD_GUI_CheckBox_A {
	public Rect rectLabel;
	public Rect rectButton;
	public string label;
	public Texture2D texOn;
	public Texture2D texOff;
	public bool state;
	
	public void OnGUI ( float posY ) {
		GUI.Label(new Rect(rectLabel.x, posY, rectLabel.width, rectLabel.height), label, _GUISkin.main.FindStyle("MenuLabel"));
		
		Texture2D _tex;
		if(state){ _tex = texOn; }else{ _tex = texOff; }
		
		if(GUI.Button(new Rect(rectButton.x, posY, rectButton.width, rectButton.height), _tex, _GUISkin.empty.button)){
			state = !state;
		}
	}
}
