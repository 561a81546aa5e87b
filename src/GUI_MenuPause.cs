/*
 * Draws the in-game pause menu: a centred box with a title and six buttons, or, while a prompt is
 * pending, only that prompt. Start sizes the box from the button count and must run before OnGUI.
 * The Save, Restart and MainMenu buttons set prompt, which then takes over OnGUI until it is
 * answered.
 */
using UnityEngine;

public class GUI_MenuPause : MonoBehaviour
{
	static Rect rectBox;
	static Rect rectTitle;
	static Rect rectButton;
	
	/// <summary>
	/// The order fixes each button's action in OnGUI, and every entry is also a
	/// LanguageManager.misc key.
	/// </summary>
	static string[] buttonLs = { "Resume", "Save", "Options", "Stats", "Restart", "MainMenu" };
	
	// The prompt on top of the menu: a confirmation before Restart or MainMenu, a notice after Save.
	static string prompt = string.Empty;
	
	public static void Start()
	{
		rectButton = new Rect(0, 0, _GuiCore.coefSize * 500, _GuiCore.coefSize * 110);
		// The box height is the button height times the count plus 1.5, which leaves one row for
		// the title and half a row of gap. With six buttons 110 tall at coefSize 1, this gives
		// 825.
		rectBox = new Rect(0, 0, _GuiCore.coefSize * 616, rectButton.height * (buttonLs.Length + 1.5f));
		rectBox.x = (_GuiCore.screenSize.x - rectBox.width) / 2;
		rectBox.y = (_GuiCore.screenSize.y - rectBox.height) / 2;
		rectTitle = new Rect(rectBox.x, rectBox.y, rectBox.width, rectButton.height);
		rectButton.x = rectBox.x + (rectBox.width - rectButton.width) / 2;
	}
	
	public static void OnGUI()
	{
		if (prompt != string.Empty)
		{
			Prompt();
			return;
		}
		
		_GUI.BlackBgc();
		_GUI.BoxB(rectBox);
		GUI.Label(rectTitle, LanguageManager.misc["Pause"], _GUISkin.main.FindStyle("MenuTitle"));
		
		for (int i = 0; i < buttonLs.Length; i++)
		{
			// Buttons begin 1.5 title heights below the top of the box and are one button height
			// apart.
			Rect rect = new Rect(rectButton.x, rectTitle.y + rectTitle.height * 1.5f + rectButton.height * i, rectButton.width, rectButton.height);
			
			if (GUI.Button(rect, LanguageManager.misc[buttonLs[i]], _GUISkin.main.FindStyle("MenuButtonB")))
			{
				// Restart and MainMenu do not act at once: they store their own name in prompt, so
				// Prompt asks for confirmation first.
				if (i == 0) { Menu.PauseEnd(); }
				else if (i == 1) { GUI_MenuSaveLoad.Save(); prompt = "Save"; }
				else if (i == 2) { GUI_MenuOptions.Init(); }
				else if (i == 3) { GUI_MenuStats.InitCurrentGame(); }
				else { prompt = buttonLs[i]; }
			}
		}
	}
	
	static void Prompt()
	{
		if (prompt == "Save")
		{
			if (GUI_Prompt.TypeB(LanguageManager.saveLoad["Saved"], LanguageManager.misc["Back"])) { prompt = string.Empty; }
			return;
		}
		
		// The prompt string doubles as the title key. TypeA returns 0 while waiting and 1 for Yes;
		// any other non-zero answer closes the prompt without acting.
		byte answer = GUI_Prompt.TypeA(LanguageManager.misc[prompt], LanguageManager.misc["AreYouSure"], LanguageManager.misc["Yes"], LanguageManager.misc["No"]);
		if (answer == 1)
		{
			if (prompt == "Restart") { Game.Restart(); }
			else { Game.LeaveToMainMenu(); }
		}
		if (answer != 0) { prompt = string.Empty; }
	}
}
