/*
 * Draws one button in the top-left corner, a tenth of the screen wide and high, that turns
 * Enemies.freeze on and off with each press.
 */
using UnityEngine;

public class GUI_Debug : MonoBehaviour {
	private Rect rect_ButtonA;
	// Use this for initialization
	void Start () {
		rect_ButtonA = new Rect(0, 0, Screen.width*0.1f, Screen.height*0.1f);
	}
	
	void OnGUI () {
		
		if(GUI.Button(rect_ButtonA, "freeze")){
			Enemies.freeze = !Enemies.freeze;
		}
	}
}
