/*
 * Starts a mission game by copying the mission's weather, wave and cash settings into a fresh
 * Game.datas. On End it resets duration and cash to the mission's starting values and reports the
 * session.
 */
using UnityEngine;

public class GameNewMission : MonoBehaviour
{
	public static bool isActive;
	private static SD_Mission mission;
	public static void Start(SD_Mission _mission){
		// _mission must not be null, since its name is read before anything else.
		Debug.Log("Game.NewMission("+_mission.name+")");
		isActive = true;
		mission = _mission;
		Game.datas = new SD_GameDatas{
			name = "New_"+Random.Range(100,999),
			type = 1,
			mission = _mission,
				
			clock = _mission.timeStart,
			doNight = mission.doNight,
			rateRedMoon = mission.rateRedMoon,
			rateRain = mission.rateRain,
			rateCyclone = mission.rateCyclone,
			rateTornado = mission.rateTornado,
			rateEarthQuake = mission.rateEarthQuake,
			
			cash = mission.cashStart,
			
			waveMobMini = mission.waveMobMini,
			waveMobsSmall = mission.waveMobsSmall,
			waveMobsMedium = mission.waveMobsMedium,
			waveMobsBig = mission.waveMobsBig,
			waveMobsDekai = mission.waveMobsDekai,
			waveCount = mission.waveStart,
			waveDelay = mission.waveDelay,
			waveIncrement = mission.waveIncrement,
		};
		_MissionManager.SetMission();
		Game.datas.season = mission.season;
		_GameNewCore.Init(Game.datas.mission.texMap,null);
	}
	
	public static void End(){
		Game.datas.duration = 0;
		// Restores the mission's starting cash, so the game begins at cashStart whatever setup
		// changed in between.
		Game.datas.cash = mission.cashStart;
		isActive = false;
		Analytic.MissionSessionStart(mission.key);
		Debug.Log("Game.NewMission() >> OUT");
	}
}
