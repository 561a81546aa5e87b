/*
 * Boots every subsystem once, in a fixed order, then drives the per-frame loop and the
 * immediate-mode GUI. Start wraps the setup in AppRun.isAppStarting, ends in the intro and
 * language-menu state, and opens the main menu. Update runs the debug hotkeys and hands game logic
 * to AppRun.Update. It then updates the main-menu or in-game GUI, and rebuilds the GUI when the
 * screen width changes. OnGUI draws at most one screen, picked from the AppRun flags in priority
 * order. The pause and quit callbacks end analytics or clear shader materials.
 */
using UnityEngine;
using VELDANIADebug;

public class AppStart : MonoBehaviour 
{
	public bool debug;
	public bool debugSeason;
	public bool debugCameraAutoRotate;
	
	public static bool appStarted;
	
	public void Start () 
	{
		
		// PlayerPref is started before Game.Start, which reads the saved player and set names
		// through it.
		PlayerPref.Start();

		// The red and green material copies are created before any other subsystem starts.
		AppRun.Start();
		
		AppRun.isAppStarting = true;
		
		// Every platform gets a frame rate capped at 30 and the lowest quality level.
		Application.targetFrameRate = 30;
		QualitySettings.SetQualityLevel(0);

		// ObjectList has to come before ControllerCore, because ControllerCore parents its object
		// under ObjectList.trScript.
		ObjectList.Start();
		ControllerCore.Start();
		CameraCore.Start();
		LayerManager.Start();
		Cash.Start();
		CameraMenu.Start();
		
		Game.Start();
		Grid.Start();
		DarkArea.Start();
		Map.Start();
		MapLimit.Start();
		
		Bgm.Start();
		Sfx.Start();
		
		_MissionManager.Start();

		ShadowManager.Start();
		
		_GUI.Start();
		_GUISkin.Start();
		GUI_MenuCommon.Start();
		GUI_About.Start();
		GUI_Allies.Start();
		GUI_MiniMap.Start();
		GUI_InGame.Start();
		GUI_InGameInstruction.Start();
		GUI_InGameStats.Start();
		GUI_JukeBox.Start();
		GUI_MenuLanguage.Start();
		GUI_Loading.Start();
		GUI_MainMenu.Start();
		GUI_MenuMissions.Start();
		GUI_MenuOptions.Start();
		GUI_MenuStats.Start();
		GUI_MenuPause.Start();
		GUI_Prompt.Start();
		GUI_Social.Start();
		GUI_MenuSaveLoad.Start();
		GUI_Wave.Start();
		
		AddAsset.Start();
		Pixel.Start();
		Wave.Start();
		WeatherCore.Start();
		
		AppRun.isAppStarting = false;
		AppRun.isIntro = true;
		// The language-menu flag stays on, so Update does not run the main-menu GUI until another
		// part of the code clears it.
		AppRun.isMenuLanguage = true;
		
		appStarted = true;
		
		Music.Init(Game.setName);
		Menu.MainInit();
		
		ControllerCore.Init();
		
		if(debug)
		{
			Instantiate(Resources.Load("Debug/HUFPS"));
		}
		Analytic.Start();
		_Social.Start();
	}
	
	private void Update () 
	{
		if(debugSeason)
		{
			WeatherSeason.SwitchWithHotKey();
		}
		if(debugCameraAutoRotate)
		{
			// Each frame adds Time.timeScale degrees to the Y angle, so the spin stops at
			// timeScale 0 and doubles at 2.
			CameraCore.trRotateY.localEulerAngles = new Vector3(0, (CameraCore.trRotateY.localEulerAngles.y + Time.timeScale*1), 0);
		}
		
		AppRun.Update();

		
		
		if(AppRun.isMenuMain && !AppRun.isMenuLanguage)
		{
			GUI_MainMenu.Update();
		}
		else if(AppRun.isGameStarted)
		{
			if(GUI_InGame.active)GUI_InGame.Update();
		}
		
		// A screen width that differs from the cached GUI size is taken as a rotation or resize,
		// and the GUI layout is rebuilt.
		if(Screen.width != _GuiCore.screenSize.x)
		{
			_GUI.InitForScreenRotation();
		}
	}	
	void OnGUI()
	{
		// The order decides which screen wins: loading goes over everything, and the in-game GUI
		// is drawn only when no menu flag is set.
		if(AppRun.isLoading)
		{
			GUI_Loading.OnGUI();
			
			if(GUI_Loading.doCrossFade) GUI_Loading.CrossFade();
		}
		else if(AppRun.isAbout)
		{
			GUI_About.OnGUI();
		}
		else if(AppRun.isMenuMain)
		{
			GUI_MainMenu.OnGUI();
		}
		else if(AppRun.isMenuSaveLoad)
		{
			GUI_MenuSaveLoad.OnGUI();
		}
		else if(AppRun.isMenuMissions)
		{
			GUI_MenuMissions.OnGUI();
		}
		else if(AppRun.isMenuOptions)
		{
			GUI_MenuOptions.OnGUI();
		}
		else if(AppRun.isMenuStats)
		{
			GUI_MenuStats.OnGUI();
			
		}
		else if(AppRun.isGameStarted)
		{
			if(GUI_InGame.active)
			{
				GUI_InGame.OnGUI();
			}
		}
		else if(AppRun.isScreenGameOver)
		{
			GUI_GameOver.OnGUI();
		}
	}
	
	void OnApplicationPause(bool pause)
	{
		if(pause)
		{
			Analytic.End();
		}
		else
		{
			// Analytics restart on resume only once Start has finished, since Start itself calls
			// Analytic.Start at its end.
			if(appStarted)Analytic.Start();
		}
	}
	
	void OnApplicationQuit()
	{
		ShaderManager.ClearMaterials();
	}
}
