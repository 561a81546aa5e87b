/*
 * Persists user settings, mission progress and the save-game index in PlayerPrefs under fixed key
 * strings, and pushes loaded values into CameraCore, Game, Bgm, Sfx and LifeBarManager. Start
 * loads each setting when its key exists and otherwise writes a default. Booleans are stored as 1
 * or 0 through SetIntFromBool and SetBoolFromInt. Each single-value Save method returns the value
 * it was given, so a caller can store and assign in one expression.
 */
using UnityEngine;

public class PlayerPref : MonoBehaviour
{
	//Const
	private static string playerName 	= "PlayerName";
	private static string setName 		= "SetName";
	private static string mission 		= "Mission";
	public  static string gameSave		= "GameSave";
	
	//Sounds
	private static string bgmVolume 	= "BgmVolume";
	private static string sfxVolume 	= "SfxVolume";
	
	//In Game Visual
	private static string gridShow 		= "GridShow";
	private static string mapShow 		= "MapShow";
	private static string shadowShow 	= "ShadowShow";
	private static string lifeBar 		= "LifeBar";
	
	//Camera Sets
	private static string cameraRotationInv		= "CameraRotationInv";
	private static string cameraTranslationInv	= "CameraTranslationInv";
	private static string cameraScrollCoef 		= "CameraScrollCoef";

	public static void Start()
	{
		//CAMERA sets
		if(PlayerPrefs.HasKey(cameraRotationInv)) 	CameraCore.rotationInv = LoadCameraRotationInv();
		else CameraCore.rotationInv = SaveCameraRotationInv(false);
		
		if(PlayerPrefs.HasKey(cameraTranslationInv)) 	CameraCore.scrollInv = LoadCameraTranslationInv();
		else CameraCore.scrollInv = SaveCameraTranslationInv(false);
		
		// When the coefficient is missing, SaveCameraScrollCoef both stores 0.5 and applies it to
		// CameraCore.
		if(PlayerPrefs.HasKey(cameraScrollCoef)) 	CameraCore.SetTranslationCoef(LoadCameraScrollCoef());
		else SaveCameraScrollCoef(0.5f);
		
		
		//GAME sets
		if(PlayerPrefs.HasKey(playerName)) Game.playerName = LoadPlayerName();
		else Game.playerName = "NoName";

		//SOUNDS sets
		if(PlayerPrefs.HasKey(bgmVolume)) Bgm.Volume(LoadBgmVolume());		
		else SaveBgmVolume(0.5f);
		if(PlayerPrefs.HasKey(sfxVolume)) Sfx.Volume(LoadSfxVolume());	
		else SaveSfxVolume(0.5f);
		
		//IN GAME VISUAL sets
		if(PlayerPrefs.HasKey(lifeBar)) LoadLifeBar();	
		else SaveLifeBar(true);
		
		// Grid, map and shadow flags only get defaults here; Start itself never reads them back.
		if(!PlayerPrefs.HasKey(gridShow)) SaveGrid(true);
		if(!PlayerPrefs.HasKey(mapShow)) SaveMap(true);
		if(!PlayerPrefs.HasKey(shadowShow)) SaveShadow(true);
	}

	#region SINGLES
	
	//-------------------------------------------------
	//PLAYER NAME
	public static string LoadPlayerName()
	{
		return PlayerPrefs.GetString(playerName);
	}
	
	public static string SavePlayerName(string _value)
	{
		PlayerPrefs.SetString(playerName, _value);
		// Saving also updates Game.playerName at once, so stat keys that PlayerStat builds from it
		// switch to the new name.
		Game.playerName = _value;
		return _value;
	}
	//-------------------------------------------------


	//-------------------------------------------------
	//SET NAME
	public static string LoadSetName()
	{
		return PlayerPrefs.GetString(setName);
	}
	
	public static string SaveSetName(string _value)
	{
		PlayerPrefs.SetString(setName, _value);
        Game.setName = _value;
		return _value;
	}
	//-------------------------------------------------
	#endregion



	#region LISTS
	//-------------------------------------------------
	//MISSIONS
	public static void LoadMissions()
	{
		// Reads the comma list written by SaveMissions. Example: "1,0,1," splits into 1, 0, 1 and
		// an empty last entry, and with four missions these become done, not done, done, not done.
		// Entries past Missions.all.Count are skipped, missions past the list's length keep their
		// value, and any number other than 1 reads as false. A missing key reads as an empty
		// string, so only the first mission is cleared.
		string _value = PlayerPrefs.GetString(mission);
		string[] _values = _value.Split(',');
		int i = 0;
		
		for(i = 0; i < _values.Length; i++)
		{
			if(i < Missions.all.Count)
			{
				if(_values[i] != null && _values[i] != string.Empty)
				{
					Missions.all[i].done = SetBoolFromInt( int.Parse(_values[i]) ) ;
				}
				else Missions.all[i].done = false;
			}
		}
	}
	
	public static void SaveMissions()
	{
		string _value = string.Empty;
		// Each mission adds its flag and a comma, so two missions, done then not, give "1,0,",
		// leaving a trailing comma that LoadMissions reads as an empty entry.
		foreach(SD_Mission m in Missions.all) _value += SetIntFromBool(m.done) + ",";
		PlayerPrefs.SetString(mission, _value);
	}
	//------------------------------------------------
	#endregion
	

	//-------------------------------------------------
	//GAMESAVES
	public static void LoadGameSave()
	{
		// The list is replaced before loading, so with no stored index it ends up empty. Each name
		// in the comma list points to its own key, GameSave_ plus that name, whose string
		// GameLoad.Datas turns into an entry.
		GUI_MenuSaveLoad.all = new System.Collections.Generic.List<SD_GameDatas>();
		if(PlayerPrefs.HasKey(gameSave))
		{
			string _value = PlayerPrefs.GetString(gameSave);
			string[] _values = _value.Split(',');
			
			foreach(string sv in _values)
			{
				if(sv != string.Empty)
				{
					GUI_MenuSaveLoad.all.Add( GameLoad.Datas(PlayerPrefs.GetString(gameSave + "_" + sv)) );
				}
			}
		}
	}
	
	public static void SaveGameSave()
	{
		string value = string.Empty;
		// Only the names are written; the per-save strings that LoadGameSave reads under GameSave_
		// plus a name are not written here.
		foreach(SD_GameDatas gD in GUI_MenuSaveLoad.all) value += gD.name + ",";
		PlayerPrefs.SetString(gameSave, value);
	}
	//------------------------------------------------


	

	#region REGION SAVOIR
	//-------------------------------------------------
	//SOUND
	public static float LoadBgmVolume()
	{	
		return PlayerPrefs.GetFloat(bgmVolume);
	}

	public static float SaveBgmVolume(float _value)
	{
		PlayerPrefs.SetFloat(bgmVolume, _value);
		return _value;
	}
	
	public static float LoadSfxVolume()
	{	
		return PlayerPrefs.GetFloat(sfxVolume);
	}

	public static float SaveSfxVolume(float _value)
	{
		PlayerPrefs.SetFloat(sfxVolume, _value);
		return _value;
	}
	#endregion 

	//-------------------------------------------------
	#region IN GAME VISUAL

	//GRID
	public static bool LoadGrid()
	{	
		return SetBoolFromInt(PlayerPrefs.GetInt(gridShow));
	}
	
	public static bool SaveGrid(bool state)
	{
		PlayerPrefs.SetInt(gridShow, SetIntFromBool(state));
		return state;
	}


	//MAP
	public static bool LoadMap()
	{	
		return SetBoolFromInt(PlayerPrefs.GetInt(mapShow));
	}
	
	public static bool SaveMap(bool state)
	{
		PlayerPrefs.SetInt(mapShow, SetIntFromBool(state));
		return state;
	}


	//SHADOW
	public static bool LoadShadow()
	{	
		return SetBoolFromInt(PlayerPrefs.GetInt(shadowShow));
	}
	
	public static bool SaveShadow(bool state)
	{
		PlayerPrefs.SetInt(shadowShow, SetIntFromBool(state));
		return state;
	}
	
	//LIFE BAR
	public static bool LoadLifeBar()
	{	
		// Loading also sets LifeBarManager.state but does not call LifeBarManager.SetAll.
		LifeBarManager.state = SetBoolFromInt(PlayerPrefs.GetInt(lifeBar));
		return LifeBarManager.state;
	}
	
	public static bool SaveLifeBar(bool state)
	{
		LifeBarManager.state = state;
		PlayerPrefs.SetInt(lifeBar, SetIntFromBool(state));
		return state;
	}
	#endregion
	//-------------------------------------------------



	//-------------------------------------------------
	#region SETTINGS
	//CAMERA SETS
	public static bool LoadCameraRotationInv()
	{	
		return SetBoolFromInt(PlayerPrefs.GetInt(cameraRotationInv));
	}
	
	public static bool SaveCameraRotationInv(bool state)
	{
		PlayerPrefs.SetInt(cameraRotationInv, SetIntFromBool(state));
		// Saving applies the value to CameraCore immediately, while the Load methods only return
		// it.
		CameraCore.rotationInv = state;
		return state;
	}	
	
	public static bool LoadCameraTranslationInv()
	{	
		return SetBoolFromInt(PlayerPrefs.GetInt(cameraTranslationInv));
	}
	
	public static bool SaveCameraTranslationInv(bool state)
	{
		PlayerPrefs.SetInt(cameraTranslationInv, SetIntFromBool(state));
		CameraCore.scrollInv = state;
		return state;
	}

	public static float LoadCameraScrollCoef()
	{	
		return PlayerPrefs.GetFloat(cameraScrollCoef);
	}
	
	public static float SaveCameraScrollCoef(float _value)
	{
		PlayerPrefs.SetFloat(cameraScrollCoef, _value);
		CameraCore.SetTranslationCoef(_value);
		return _value;
	}
	#endregion
	//-------------------------------------------------
	

	
	
	#region TEST
	//Boolean
	public static int SetIntFromBool(bool state)
	{
		return (state)?1:0;
	}
	
	public static bool SetBoolFromInt(int value)
	{
		// Only exactly 1 maps to true; a missing key reads 0 and so gives false.
		return (value == 1)?true:false;
	}
	#endregion
}
