/*
 * Holds the tutorial overlays: one instruction message box with a set-specific background and
 * three arrow selectors with fixed textures. Start must run before OnGUI or Reset, because it
 * creates all four objects. OnGUI draws each active one, and Reset hides them all.
 */
using UnityEngine;

public class GUI_InGameInstruction : MonoBehaviour
{
	public static bool _isReady;

	public static SD_GUI_MessageBoxA messageBoxA;

	public static SD_GUI_SelectorA selectorBottom;
	public static SD_GUI_SelectorA selectorBottomRight;
	public static SD_GUI_SelectorA selectorTopRight;

	public static void Start()
	{
		// For a set named Set_A this yields "GUI/Set_A/GUI_Set_A", and texture suffixes are
		// appended to it.
		string pathGUI = "GUI/" + Game.setName + "/GUI_" + Game.setName;
		
		// * WINDOW

		messageBoxA = new SD_GUI_MessageBoxA();
		messageBoxA.texBGC = Resources.Load(pathGUI + "_WindowGameInstruction_A") as Texture2D;
		messageBoxA.lineHeight = _GuiCore.coefSize * 80;

		selectorBottomRight = new SD_GUI_SelectorA();
		selectorBottomRight.texture = Resources.Load("GUI/GUI_Tuto_SelectorBottomRight") as Texture2D;

		selectorBottom = new SD_GUI_SelectorA();
		selectorBottom.texture = Resources.Load("GUI/GUI_Tuto_SelectorBottom") as Texture2D;
		
		selectorTopRight = new SD_GUI_SelectorA();
		selectorTopRight.texture = Resources.Load("GUI/GUI_Tuto_SelectorTopRight") as Texture2D;

		_isReady = true;
	}

	public static bool OnGUI()
	{
		bool inGameInstructionFocus = false;
		
		if (messageBoxA.isActive)
		{
			inGameInstructionFocus = messageBoxA.OnGUI();
		}
		
		if (selectorBottomRight.isActive)
		{
			selectorBottomRight.OnGUI();
		}
		
		if (selectorBottom.isActive)
		{
			selectorBottom.OnGUI();
		}

		if (selectorTopRight.isActive)
		{
			selectorTopRight.OnGUI();
		}
		
		// Only the message box result counts as focus, so this stays false while the box is
		// inactive, whatever the selectors do.
		return inGameInstructionFocus;
	}

	public static void Reset()
	{
		messageBoxA.isActive = false;
		selectorBottomRight.isActive = false;
		selectorBottom.isActive = false;
		selectorTopRight.isActive = false;
	}
}
