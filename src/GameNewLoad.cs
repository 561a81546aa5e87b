/*
 * Starts a game from saved data, keeping that data in a static field so End can apply it after the
 * shared new-game setup.
 */
using UnityEngine;

public class GameNewLoad : MonoBehaviour
{
	public static bool isActive;
	public static SD_GameDatas datas;
	public static void Start(SD_GameDatas _datas){
		isActive = true;
		datas = _datas;
		if(Game.datas==null){
			Game.datas = new SD_GameDatas();
		}
		Game.Reset(datas);
		_GameNewCore.Init(null,datas.map);
	}
	
	public static void End(){
		Game.datas = datas;
		
		GameLoad.Game(Game.datas);
		
		if(Game.datas.mission!=null){
			// Steps the mission back by one step, clamped so that step 0 stays at 0.
			Game.datas.mission.currentStep=(byte)Mathf.Clamp(Game.datas.mission.currentStep-1,0,9999);
			_MissionManager.SetMission();
		}
		Game.datas.cash = datas.cash;
		
		isActive = false;
	}
}
