/*
 * Lists saved games for loading from the main menu, shows the chosen save's details, and writes
 * the running game into the save index. Start lays out the row button and must come before Init,
 * which calls PlayerPref.LoadGameSave, sets the scroll limits and selects the last entry. OnGUI
 * draws the common frame, with a Load button only while a save is selected, and then the two
 * windows. Save is separate and is called from the pause menu.
 */
using System.Collections.Generic;
using UnityEngine;

public class GUI_MenuSaveLoad : MonoBehaviour
{
	public static bool _isReady;
	
	public static List<SD_GameDatas> all = new List<SD_GameDatas>();
	
	static Rect rectButton;
	/// <summary>
	/// The selected row; -1 when the list is empty, which hides the Load button.
	/// </summary>
	static int saveIndex;
	
	public static void Start()
	{
		rectButton = new Rect(0, 0, GUI_MenuCommon.rectWindowLeft.width - _GuiCore.coefSize * 200, _GuiCore.coefSize * 150);
		rectButton.x = (GUI_MenuCommon.rectWindowLeft.width - rectButton.width) / 2;
		
		_isReady = true;
	}
	
	// ----------------------------------------------
	// Init() : the saved games, from the main menu
	// ----------------------------------------------
	public static void Init()
	{
		PlayerPref.LoadGameSave();
		
		// The left limit is the window height minus all rows, which is negative when the rows
		// overflow; the right window gets 0 and does not scroll.
		GUI_MenuCommon.SetScrollMin((int)(GUI_MenuCommon.rectWindowLeft.height - (rectButton.height * all.Count)), 0);
		GUI_MenuCommon.Init();
		AppRun.isMenuSaveLoad = true;
		// The newest entry starts selected, or the value is -1 when there are no saves.
		saveIndex = all.Count - 1;
	}
	
	// ----------------------------------------------
	// Save() : writes the running game and adds it to the index once
	// ----------------------------------------------
	public static void Save()
	{
		Game.Save();
		
		// The index is reloaded before the name check, so a game already saved under that name is
		// not listed twice; saving it again only rewrites its data.
		PlayerPref.LoadGameSave();
		if(!all.Exists(save => save.name == Game.datas.name)) all.Add(Game.datas);
		PlayerPref.SaveGameSave();
	}
	
	public static void OnGUI()
	{
		if (saveIndex >= 0)
		{
			if (GUI_MenuCommon.OnGUI(LanguageManager.saveLoad["LoadGame"], LanguageManager.saveLoad["Load"], LanguageManager.misc["Back"]))
			{
				// A true result from the common frame here starts loading the selected save.
				GameNewLoad.Start(all[saveIndex]);
			}
		}
		else { GUI_MenuCommon.OnGUI(LanguageManager.saveLoad["LoadGame"], string.Empty, LanguageManager.misc["Back"]); }
		
		GUI.Window(1, GUI_MenuCommon.rectWindowLeft, WindowLeftContent, string.Empty, _GUISkin.empty.FindStyle("Window"));
		GUI.Window(2, GUI_MenuCommon.rectWindowRight, WindowRightContent, string.Empty, _GUISkin.empty.FindStyle("Window"));
	}
	
	static void WindowLeftContent(int index)
	{
		GUI_MenuCommon.VerticalScrollLeft();
		
		if (all.Count == 0)
		{
			GUI.Label(rectButton, LanguageManager.saveLoad["NoSave"], _GUISkin.main.FindStyle("MenuMissionNotSelected"));
		}
		
		for (int i = 0; i < all.Count; i++)
		{
			// Rows stack by index, starting from the scroll offset.
			Rect rect = new Rect(rectButton.x, (rectButton.height * i) + GUI_MenuCommon.verticalScrollLeft._value, rectButton.width, rectButton.height);
			
			// The selected row is drawn as a plain label, so clicking it again does nothing; the
			// numbers shown start at 1.
			if (saveIndex == i) { GUI.Label(rect, (i + 1) + " - " + all[i].name, _GUISkin.main.FindStyle("MenuMissionSelected")); }
			else if (GUI.Button(rect, (i + 1) + " - " + all[i].name, _GUISkin.main.FindStyle("MenuMissionNotSelected")))
			{
				saveIndex = i;
			}
		}
	}
	
	// The chosen save's details, laid out as the stats screen.
	static void WindowRightContent(int index)
	{
		// Stops an out-of-range index, such as -1 when there are no saves, from being used.
		if (saveIndex < 0 || saveIndex >= all.Count) return;
		
		SD_GameDatas save = all[saveIndex];
		List<SD_GUI_StatsEntry> ls = new List<SD_GUI_StatsEntry>();
		// Type and season are shown through their language keys and the duration as hours, minutes
		// and seconds; the mission row is added only when the save has one.
		ls.Add(new SD_GUI_StatsEntry{name = LanguageManager.saveLoad["Type"], _value = LanguageManager.saveLoad[Game.TypeFromInt(save.type)]});
		ls.Add(new SD_GUI_StatsEntry{name = LanguageManager.saveLoad["Duration"], _value = LanguageManager.Int(Timer.HMS(save.duration))});
		ls.Add(new SD_GUI_StatsEntry{name = LanguageManager.saveLoad["Day"], _value = LanguageManager.Int(save.dayCount)});
		ls.Add(new SD_GUI_StatsEntry{name = LanguageManager.saveLoad["Waves"], _value = LanguageManager.Int(save.waveCount)});
		ls.Add(new SD_GUI_StatsEntry{name = LanguageManager.saveLoad["Cash"], _value = LanguageManager.Int(save.cash)});
		ls.Add(new SD_GUI_StatsEntry{name = LanguageManager.saveLoad["Season"], _value = LanguageManager.misc[save.season]});
		if (save.mission != null)
		{
			ls.Add(new SD_GUI_StatsEntry{name = LanguageManager.saveLoad["Mission"], _value = save.mission.name});
		}
		
		GUI_MenuStats.StatsMenuTemplate(save.name, ls, 0);
	}
}
