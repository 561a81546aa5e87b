/*
 * Builds the options menu's check boxes and sliders from the saved settings, labels them in the
 * current language, and draws them in two scrolling windows, saving and applying each change as it
 * is made. Start must run first: it lays out the shared rectangles, creates every control and sets
 * _isReady, and both SetLanguage and the drawing code read what it creates. Init passes the
 * content heights to GUI_MenuCommon as scroll limits and sets AppRun.isMenuOptions. OnGUI then
 * draws the common frame and both windows, and each window stacks its rows downward from the
 * scroll offset through a running posY.
 */
using UnityEngine;

public class GUI_MenuOptions : MonoBehaviour
{
	/// <summary>
	/// Set at the end of Start, once every control and content height below exists.
	/// </summary>
	public static bool _isReady;
	
	public static SD_GUI_CheckBox_A checkboxGridShow;
	public static SD_GUI_CheckBox_A checkboxMapShow;
	public static SD_GUI_CheckBox_A checkboxShadowShow;
	public static SD_GUI_CheckBox_A checkboxLifeBarShow;
	public static SD_GUI_CheckBox_A checkboxRotationInv;
	public static SD_GUI_CheckBox_A checkboxTranslationInv;
	
	public static SD_GUI_Slider_A sliderVolumeMusic;
	public static SD_GUI_Slider_A sliderVolumeEffect;
	public static SD_GUI_Slider_A sliderScrollCoef;
	
	/// <summary>
	/// Layout kept from Start: the title and row heights used for stacking, and each window's
	/// content height used for its scroll limit.
	/// </summary>
	static Rect rectTitle;
	static float lineHeight;
	static float heightLeft;
	static float heightRight;
	
	// ----------------------------------------------
	// Start() : the controls, with the saved settings
	// ----------------------------------------------
	public static void Start()
	{
		// Every rectangle starts at y 0, because each control's vertical place comes from posY
		// when it is drawn, so one rectangle serves every row.
		float width = GUI_MenuCommon.rectWindowLeft.width;
		rectTitle = new Rect(0, 0, width, _GuiCore.coefSize*120);
		lineHeight = _GuiCore.coefSize*100;
		
		// The label runs from 70 scaled units to just left of the switch, and the switch ends 100
		// scaled units from the window's right edge. With coefSize 0.5, width 800 and a switch 120
		// wide, the label is at x 35 with width 585 and the switch is at x 630.
		Rect rectLabel = new Rect(_GuiCore.coefSize*70, 0, width-_GUI.switchWindowSize.x-_GuiCore.coefSize*190, lineHeight);
		Rect rectButton = new Rect(width-_GUI.switchWindowSize.x-_GuiCore.coefSize*100, 0, _GUI.switchWindowSize.x, _GUI.switchWindowSize.y);
		// The slider bar is right-aligned like the switch, and the slider label stretches up to
		// the bar.
		Rect rectBar = new Rect(width-_GUI.switchSizeX-_GuiCore.coefSize*100, 0, _GUI.switchSizeX, _GUI.switchWindowSize.y);
		Rect rectSliderLabel = new Rect(rectLabel.x, 0, rectBar.x-rectLabel.x, lineHeight);
		
		// Each control starts with the value read through PlayerPref, so the menu opens showing
		// the saved settings.
		checkboxGridShow = CheckBox(rectLabel, rectButton, PlayerPref.LoadGrid());
		checkboxMapShow = CheckBox(rectLabel, rectButton, PlayerPref.LoadMap());
		checkboxShadowShow = CheckBox(rectLabel, rectButton, PlayerPref.LoadShadow());
		checkboxLifeBarShow = CheckBox(rectLabel, rectButton, PlayerPref.LoadLifeBar());
		checkboxRotationInv = CheckBox(rectLabel, rectButton, PlayerPref.LoadCameraRotationInv());
		checkboxTranslationInv = CheckBox(rectLabel, rectButton, PlayerPref.LoadCameraTranslationInv());
		
		// Sliders are given the right window's rectangle so they can turn the screen-space mouse x
		// into a place along their bar.
		sliderVolumeMusic = Slider(rectSliderLabel, rectBar, GUI_MenuCommon.rectWindowRight, PlayerPref.LoadBgmVolume());
		sliderVolumeEffect = Slider(rectSliderLabel, rectBar, GUI_MenuCommon.rectWindowRight, PlayerPref.LoadSfxVolume());
		sliderScrollCoef = Slider(rectSliderLabel, rectBar, GUI_MenuCommon.rectWindowRight, PlayerPref.LoadCameraScrollCoef());
		
		// These heights match what the windows draw. The left window has two titles, four check
		// boxes and 150 scaled units under the language title for GUI_MenuLanguage. The right
		// window has two titles and five rows: two sliders, two check boxes and one slider.
		heightLeft = rectTitle.height*2+lineHeight*4+_GuiCore.coefSize*150;
		heightRight = rectTitle.height*2+lineHeight*5;
		
		_isReady = true;
	}
	
	static SD_GUI_CheckBox_A CheckBox(Rect rectLabel, Rect rectButton, bool state)
	{
		return new SD_GUI_CheckBox_A{rectLabel = rectLabel, rectButton = rectButton, texOn = _GUI.texSwitch, texOff = _GUI.texSwitch, state = state};
	}
	
	static SD_GUI_Slider_A Slider(Rect rectLabel, Rect rectBar, Rect rectWindow, float percent)
	{
		return new SD_GUI_Slider_A{rectLabel = rectLabel, rectBar = rectBar, rectWindow = rectWindow, percent = percent};
	}
	
	// ----------------------------------------------
	// SetLanguage() : the labels of the current language
	// ----------------------------------------------
	public static void SetLanguage()
	{
		// Labels are stored in the controls rather than looked up while drawing, so this must run
		// again after the language changes, and only after Start.
		checkboxGridShow.label = LanguageManager.options["Grid"];
		checkboxMapShow.label = LanguageManager.options["MiniMap"];
		checkboxShadowShow.label = LanguageManager.options["Shadows"];
		checkboxLifeBarShow.label = LanguageManager.options["LifeBars"];
		checkboxRotationInv.label = LanguageManager.options["InvertRotation"];
		checkboxTranslationInv.label = LanguageManager.options["InvertPan"];
		
		sliderVolumeMusic.label = LanguageManager.options["Music"];
		sliderVolumeEffect.label = LanguageManager.options["Effects"];
		sliderScrollCoef.label = LanguageManager.options["PanSpeed"];
	}
	
	public static void Init()
	{
		// Each scroll limit is the window height minus the content height, which is negative when
		// the content is taller. For example, a window 600 tall with content 700 tall gives -100.
		GUI_MenuCommon.SetScrollMin((int)(GUI_MenuCommon.rectWindowLeft.height-heightLeft), (int)(GUI_MenuCommon.rectWindowRight.height-heightRight));
		GUI_MenuCommon.Init();
		AppRun.isMenuOptions = true;
	}
	
	public static void OnGUI()
	{
		GUI_MenuCommon.OnGUI(LanguageManager.options["Options"], string.Empty, LanguageManager.misc["Back"]);
		// Window ids 1 and 2 tell the two windows apart, and each content callback draws in
		// coordinates relative to its own window.
		GUI.Window(1, GUI_MenuCommon.rectWindowLeft, WindowLeftContent, string.Empty, _GUISkin.empty.FindStyle("Window"));
		GUI.Window(2, GUI_MenuCommon.rectWindowRight, WindowRightContent, string.Empty, _GUISkin.empty.FindStyle("Window"));
	}
	
	// ----------------------------------------------
	// Windows : each change is saved at once and applied
	// ----------------------------------------------
	static void WindowLeftContent(int index)
	{
		// posY starts at the scroll offset, which is zero or negative, so scrolling moves every
		// row up by the same amount.
		GUI_MenuCommon.VerticalScrollLeft();
		float posY = GUI_MenuCommon.verticalScrollLeft._value;
		
		posY = Title(LanguageManager.options["Display"], posY);
		// Each helper returns true only on the frame the user changes the control, so the save
		// runs once per change and not every frame.
		if(CheckBox(checkboxGridShow, ref posY)) PlayerPref.SaveGrid(checkboxGridShow.state);
		// After the new choice is saved, the minimap is refreshed with whether a game has started.
		if(CheckBox(checkboxMapShow, ref posY)){ PlayerPref.SaveMap(checkboxMapShow.state); GUI_MiniMap.State(AppRun.isGameStarted); }
		if(CheckBox(checkboxShadowShow, ref posY)){ PlayerPref.SaveShadow(checkboxShadowShow.state); ShadowManager.State(checkboxShadowShow.state); }
		if(CheckBox(checkboxLifeBarShow, ref posY)){ PlayerPref.SaveLifeBar(checkboxLifeBarShow.state); LifeBarManager.SetAll(checkboxLifeBarShow.state); }
		
		posY = Title(LanguageManager.options["Language"], posY);
		// The language choices are drawn starting at the next free row.
		GUI_MenuLanguage.OnGUIOptions(posY);
	}
	
	static void WindowRightContent(int index)
	{
		GUI_MenuCommon.VerticalScrollRight();
		float posY = GUI_MenuCommon.verticalScrollRight._value;
		
		posY = Title(LanguageManager.options["Sound"], posY);
		// The value returned by SaveBgmVolume is what reaches the music volume.
		if(Slider(sliderVolumeMusic, ref posY)) Bgm.Volume(PlayerPref.SaveBgmVolume(sliderVolumeMusic.percent));
		if(Slider(sliderVolumeEffect, ref posY)) Sfx.Volume(PlayerPref.SaveSfxVolume(sliderVolumeEffect.percent));
		
		posY = Title(LanguageManager.options["Camera"], posY);
		if(CheckBox(checkboxRotationInv, ref posY)) PlayerPref.SaveCameraRotationInv(checkboxRotationInv.state);
		if(CheckBox(checkboxTranslationInv, ref posY)) PlayerPref.SaveCameraTranslationInv(checkboxTranslationInv.state);
		if(Slider(sliderScrollCoef, ref posY)) PlayerPref.SaveCameraScrollCoef(sliderScrollCoef.percent);
	}
	
	static float Title(string title, float posY)
	{
		// Draws the title at the current row and returns the row just below it.
		GUI.Label(new Rect(rectTitle.x, posY, rectTitle.width, rectTitle.height), title, _GUISkin.main.FindStyle("MenuLabel"));
		return posY+rectTitle.height;
	}
	
	// A check box that is off is drawn faded; true when it was switched.
	static bool CheckBox(SD_GUI_CheckBox_A checkbox, ref float posY)
	{
		// The state is read before drawing, so a switch made inside OnGUI shows up as a difference
		// on return.
		bool state = checkbox.state;
		if(!state) GUI.color = new Color(1, 1, 1, 0.3f);
		checkbox.OnGUI(posY);
		// The colour is reset so the fade never carries over to the controls drawn after this one.
		GUI.color = Color.white;
		posY += lineHeight;
		return checkbox.state != state;
	}
	
	static bool Slider(SD_GUI_Slider_A slider, ref float posY)
	{
		bool changed = slider.OnGUI(posY);
		// The row advances even when nothing changed, which keeps the layout fixed.
		posY += lineHeight;
		return changed;
	}
}
