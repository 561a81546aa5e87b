/*
 * Holds the app-wide mode flags as static booleans and runs the game logic for each frame.
 * AppStart calls Start once to load the red and green materials, then calls Update from its own
 * Update every frame. Update runs only the first matching branch, in this order: map builder,
 * new-game core, running game, game-over screen. After that branch, and separately from it, Update
 * moves any asset being placed. ResetMenu and ResetGame each clear one group of flags, so code can
 * switch between menu and game states without stale flags.
 */
using UnityEngine;
using VELDANIADebug;

public class AppRun : MonoBehaviour 
{
	public static bool isAppStarting;
	public static bool isIntro;
	public static bool isAbout;
	public static bool isLoading;
	public static bool isMenuMain;
	public static bool isMenuLanguage;
	public static bool isMenuMissions;
	public static bool isMenuOptions;
	public static bool isMenuStats;
	public static bool isMenuSaveLoad;
	public static bool isScreenGameOver;
	public static bool isGameStarted;
	public static bool isGamePaused;
	public static bool isGameOver;
	public static bool isAddingNewAsset;
	public static bool canDropAsset;
	public static bool isCreatingNewWave;

	//animation
	public static Material matGreen;
	public static Material matRed;
	
	public static void Start()
	{
		// Instantiate works on a copy, so changes at runtime leave the loaded resource as it is;
		// the name is set again because Unity adds "(Clone)" to copies.
		matRed = Instantiate(Resources.Load("Materials/Mat_Red")) as Material;
		matRed.name = "Mat_Red";
		matGreen = Instantiate(Resources.Load("Materials/Mat_Green")) as Material;
		matGreen.name = "Mat_Green";
	}
	
	public static void Update () 
	{
		if(MapBuilder.isActive)
		{
			Bgm.CrossfadeOut();
			MapBuilder.Do();
		}
		else if(_GameNewCore.isActive)
		{
			_GameNewCore.Do();
		}
		else if(AppRun.isGameStarted && !AppRun.isGamePaused && !AppRun.isGameOver)
		{
			Bgm.CrossfadeIn();
			WeatherCore.Update();
			
			// Wave generation takes priority, so a wave is not run in the same frame that a new
			// one is being generated.
			if(isCreatingNewWave)
			{
				if(!isGameOver)
					Wave.Generator();
				else
					isCreatingNewWave=false;
			}
			else if(Game.datas.waveRun)
			{
				Wave.Core();
			}
			// Duration grows only in this branch, so paused and game-over frames are not counted;
			// Time.deltaTime is already scaled by Time.timeScale, so a faster game speed adds time
			// faster.
			Game.datas.duration += Time.deltaTime;
		}
		else if(AppRun.isGameOver && !CameraCore.isAuto)
		{
			GUI_GameOver.Init(Game.setName);
		}
		
		if(AppRun.isAddingNewAsset)
		{
			// The return value of MoveStructure decides whether placement goes on next frame;
			// false ends placement mode.
			isAddingNewAsset = AddAsset.MoveStructure();
		}
	}
	
	public static void ResetMenu()
	{
		isIntro = false;
		isAbout = false;
		isMenuMain = false;
		isMenuMissions = false;
		isMenuOptions = false;
		isMenuStats = false;
		isMenuSaveLoad = false;
	}
	public static void ResetGame()
	{
		isGameStarted = false;
		isGamePaused = false;
		isGameOver = false;
		isScreenGameOver = false;
	}
	
}
