/*
 * Draws full-screen prompts in immediate mode: a title, a divider line, an optional message and
 * stacked buttons, all laid out once by Start. The Type methods must be called on every GUI pass
 * and report which button, if any, was clicked.
 */
using UnityEngine;

public class GUI_Prompt : MonoBehaviour
{
	static Rect rectButton;
	static Rect rectTitle;
	static Rect rectLabel;
	static Rect rectLine;
	static float currentPosY;

	
	public static void Start()
	{
		rectButton = new Rect(0, 0, _GuiCore.coefSize * 500, _GuiCore.coefSize * 100);
		rectTitle = new Rect(0, _GuiCore.screenSize.y * 0.13f, _GuiCore.screenSize.x, _GuiCore.coefSize * 100);
		// A one-pixel line half the screen wide, starting a quarter of the way in so that it is
		// centered.
		rectLine = new Rect(
		  _GuiCore.screenSize.x / 2 / 2,
		  rectTitle.y + rectTitle.height + _GuiCore.coefSize * 50,
		  _GuiCore.screenSize.x / 2,
		  1);
		rectLabel = new Rect(0, rectLine.y + rectLine.height + _GuiCore.coefSize * 100, _GuiCore.screenSize.x, _GuiCore.coefSize * 100);
		rectButton = new Rect((_GuiCore.screenSize.x - rectButton.width) / 2, rectLabel.y + rectLabel.height + _GuiCore.coefSize * 100, rectButton.width, rectButton.height);
	}

	/// <summary>
	/// Returns 1 for the confirm button, 2 for cancel and 0 while neither is clicked.
	/// </summary>
	public static byte TypeA(string title, string label, string buttonValid, string buttonCancel)
	{
		_GUI.BlackBgc();
		
		GUI.DrawTexture(rectLine, _GUI.texRgbWhite);
		GUI.Label(rectTitle, title, _GUISkin.main.FindStyle("PromptTitle"));
		GUI.Label(rectLabel, label, _GUISkin.main.FindStyle("PromptLabel"));
		
		currentPosY = rectButton.y;
		
		currentPosY += rectButton.height;
				
		if (Button(buttonValid))
		{
			return 1;
		}
		
		// Button has already stepped once, so with 100-high buttons confirm sits at rectButton.y +
		// 100 and cancel at rectButton.y + 300.
		currentPosY += rectButton.height;
				
		if (Button(buttonCancel))
		{
			return 2;
		}
		
		return 0;
	}
	
	
	public static bool TypeB(string title, string buttonLabel)
	{
		_GUI.BlackBgc();
		
		GUI.DrawTexture(rectLine, _GUI.texRgbWhite);
		GUI.Label(rectTitle, title, _GUISkin.main.FindStyle("MenuTitle"));
		
		currentPosY = rectButton.y;
		
		currentPosY += rectButton.height;
				
		if (Button(buttonLabel))
		{
			return true;
		}
		
		return false;
	}

	static bool Button(string title)
	{
		if (GUI.Button(new Rect(rectButton.x, currentPosY, rectButton.width, rectButton.height), title, _GUISkin.main.FindStyle("MenuButtonB")))
		{
			return true;
		}
		
		currentPosY += rectButton.height;
		
		return false;
	}
}
