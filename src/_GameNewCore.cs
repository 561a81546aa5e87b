/*
 * Sets up a new game as a step machine, one stage per Do call. Step 0 prepares managers, step 1
 * builds the map, step 2 finishes setup that needs the map, step 3 ends whichever game mode is
 * active, and step 4 starts play and clears isActive. Init must run first, to store the map and
 * reset step.
 */
using System.Collections.Generic;
using UnityEngine;
public class _GameNewCore : MonoBehaviour
{
	// Map
	public static bool isActive;
	public static byte step;
	public static Texture2D map;
	public static List<string> mapASCII;
	
	
	// New
	public static void Init(Texture2D _map,List<string> _mapASCII){
		step = 0;
		map = _map;
		mapASCII = _mapASCII;
		isActive = true;
	}
	
	public static void Do(){
		// Init
		if(step==0){
			InitBeforeMap();
			step++;
		}else if(step==1){
			// step is not advanced here, so each Do call repeats Map.New until step is changed
			// from outside.
			Map.New(map,mapASCII);
			Game._Debug("Map");
			GUI_MiniMap.NewGame();
		}else if(step==2){
			InitAfterMap();
			step++;
		}else if(step==3){
			// End
			if(GameNewFree.isActive){
				GameNewFree.End();
			}else if(GameNewMission.isActive){
				GameNewMission.End();
			}else if(GameNewLoad.isActive){
				GameNewLoad.End();
			}
			step++;
		}else if(step==4){
			End();
		}
	}
	
	public static void InitBeforeMap(){
		GUI_Loading.Init();
		GUI_MainMenu.End();
		Game._Debug("isMenuMain");
		AppRun.isLoading = true;
		Game._Debug("isLoading");
		// With no texture, levelSize keeps its previous value.
		if(map) Game.datas.levelSize = new Vector2(map.width,map.height);
		Game.gameSpeed = 1.0f;
		string setName = Game.setName;
		CameraCore.Init();
		Game._Debug("CameraCore");
		MenuAssetSelect.Init(setName);
		Game._Debug("MenuAssetSelect");
		
		DarkArea.Reset();

		Cash.Init(1);
		Game._Debug("Cash");
		EffectsManager.Init(setName);
		Game._Debug("EffectsManager");
		Music.Init(setName);
		Bgm.Init(setName);
		Game._Debug("Bgm");
		Sfx.Init(setName);
		Game._Debug("Sfx");

		Allies.Init(setName);
		Game._Debug("Allies");
		Enemies.Init(setName);
		Game._Debug("Enemies");

		GUI_Allies.Init(setName);
		Game._Debug("GUI_Allies");
		GUI_InGameStats.Init(setName);
		Game._Debug("GUI_InGameStats");

		WeatherCore.Init();
	}
	
	public static void InitAfterMap(){
		DarkArea.Init();
		Game._Debug("DarkArea");
		DarkArea.SetAllLights();
		// These AreaManager bounds are the ones Wave uses to place spawns.
		AreaManager.SetFromAllAllies();

		ShaderManager.InitMaterials();

		GUI_InGame.active = true;
		Game._Debug("GUI_InGame");
		WeatherCore.State(true);
		Game._Debug("goWeather");
		Wave.lastMobsCount = 0;
		ObjectList.goSubMenuAssets.SendMessage("State",true);
		Game._Debug("goSubMenuAssets");
		// Grid lines reach half the level width in each direction, so a 64-wide level gives 32.
		Grid.component.m_LineCount = (int)(Game.datas.levelSize.x / 2);
		Game._Debug("Grid");

		AppRun.ResetMenu();
	}
	
	public static void End(){
		Debug.Log("_GameNewCore.End() >> IN");
		
		WeatherSeason.AssetsCheck(Game.datas.season);
		
		AppRun.isGameStarted = true;
		Game._Debug("isGameStarted");
		AppRun.isGameOver = false;
		Game._Debug("isGameOver");
		AppRun.isGameStarted = true;
		Game._Debug("isGameStarted");
		
		DarkArea.SetAllLights();
		Game._Debug("DarkArea.SetAllLights");
		
		Map.SetGroundfromIAList(Allies.all);
		GUI_MiniMap.State(true);
		Time.timeScale = 1;
		
		CameraCore.isOrbital = true;
		CameraCore.GoTo(new Vector3(0,0,0),new Vector3(45,0,0),-10f,0.5f);
		Bgm.InGame();

		
		GUI_Loading.doCrossFade = true;
		isActive = false;
		Debug.Log("_GameNewCore.End() >> OUT");
	}
}
