/*
 * Holds the current game's data and player settings as statics and runs the steps of a game:
 * reset, restart, game over and return to the main menu. Start writes default player and set names
 * on first launch, reads them back, and loads missions. Reset switches subsystems off, clears
 * allies, enemies, the map and the flags, then installs the given data. Restart and
 * LeaveToMainMenu both pass null to Reset, so datas stays null until something assigns it again.
 * Restart therefore reads the mission state before the reset.
 */
using UnityEngine;
using VELDANIADebug;

public class Game : MonoBehaviour
{	
	//
	// total var
	public static SD_GameDatas datas;

	public static string playerName;

	public static string setName;
	public static float gameSpeed = 1.0f;
	//
	
	public static void Start()
	{
		// here for debug mult: the defaults of a first launch
		if(PlayerPref.LoadPlayerName() == "") PlayerPref.SavePlayerName("tmpName");
		if(PlayerPref.LoadSetName() == "") PlayerPref.SaveSetName("Set_A");
		
		// The names are read after the defaults are written, so a first launch picks up the
		// defaults.
		playerName = PlayerPref.LoadPlayerName();
		setName = PlayerPref.LoadSetName();
		
		Missions.Load();
	}
	
	// save game
	public static void Save()
	{
		GameSave.CurrentGame(datas);
	}

	
	// Reset game 
	public static void Reset(SD_GameDatas _data)
	{
		
		Cash.State(false);
		WeatherCore.State(false);
		_MissionManager.State(false);
		
		MapLimit.component.enabled = false;
		
		MenuAssetSelect.SetSelector(null, Vector3.zero);
		if(MenuAssetSelect.goAssetSelection)MenuAssetSelect.goAssetSelection.SetActive(false);
		
		Allies.Reset();
		Enemies.Reset();

		DarkArea.Reset();
		
		MapCash.Reset();
		Map.Reset();
	
		AppRun.isGameOver = false;
		AppRun.isGamePaused = false;
		AppRun.isGameStarted = false;
		AppRun.isCreatingNewWave = false;
		CameraCore.isAuto = false;

		TouchSelection_Asset.showSubMenu = true;
		TouchSelection_Asset.enableSell = true;

		GUI_Allies.FrozenState(false);
		GUI_InGame.SpeedLabel(SpeedManager.Reset());
		GUI_InGameStats.isFrozen=false;
		GUI_Wave.Reset();

		datas = _data;
	}
	
	// restart the current level
	public static void Restart()
	{
		// Time scale goes back to 1 before the reset, undoing a pause (0) or a faster game speed.
		Time.timeScale = 1;

		// is mission
		bool isMission = false;
		// Whether this is a mission is recorded before Reset(null) clears datas; the mission
		// itself then comes from _MissionManager and restarts at step 0.
		if(datas.mission != null)isMission = true;

		Reset(null);

		AppRun.ResetMenu();
		AppRun.ResetGame();


		if(isMission)
		{
			MonoBehaviour.print(_MissionManager.mission.texMap);
			_MissionManager.mission.currentStep = 0;
			GameNewMission.Start(_MissionManager.mission);
		}
		else
		{
			GameNewFree.Start();
		}
	}
	
	// game is over !
	public static void Over()
	{
		// AnalyticEnd reads datas.mission, so datas must still be set here; LeaveToMainMenu also
		// calls it before Reset(null).
		AnalyticEnd();

		Time.timeScale = 1;

		WeatherCore.State(false);
		GUI_MiniMap.State(false);
		
		AppRun.isGameStarted = false;
		AppRun.isGameOver = true;
		// Unlike Reset, Over leaves datas and the map in place.
		ObjectList.goSubMenuAssets.SendMessage("State", false);
		
		AllieManager.DeathAll();

		PlayerStat.AddToAllTheTime();

		CameraCore.GoTo(Vector3.zero);
	}
	
	// quit to main menu	
	public static void LeaveToMainMenu()
	{
		AnalyticEnd();

		Time.timeScale = 1;
		
		_MissionManager.State(false);

		Game.Reset(null);

		_MissionAssets.Unload();

		AppRun.ResetMenu();
		AppRun.ResetGame();

		// The game camera object is turned off once the reset is done.
		CameraCore.goCamera.SetActive(false);
		GUI_MiniMap.State(false);
		
		ShaderManager.ClearMaterials();
		Menu.MainInit();
		datas = null;
	}
	
	public static void AnalyticEnd()
	{
		if(datas.mission != null)
		{
			Analytic.MissionSessionEnd(datas.mission.key);
		}
		else
		{
			Analytic.FreePlaySessionEnd();
		}
	}

	public static string TypeFromInt(int index)
	{
		// Maps a game type index to a label: 0 gives Free, 1 gives Mission, and any other value
		// gives ?.
		if(index == 0)return "Free";
		else if(index == 1)return "Mission";
		else return "?";
	}

	public static void _Debug(string mess)
	{
	}
}
