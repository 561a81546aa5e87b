/*
 * Starts a free-play game with fixed default settings, then finishes setup when End is called.
 */
using UnityEngine;

public class GameNewFree : MonoBehaviour
{
	public static bool isActive;
	
	public static void Start(){		
		isActive = true;
			// Random.Range with ints excludes the maximum, so names run from New_100 to New_998.
			Game.datas = new SD_GameDatas{
				name = "New_"+Random.Range(100,999),
																
				levelSize=new Vector2(40,40),
				clock = 6,
				doNight = true,
				rateRedMoon = 5,
				rateRain = 5,
				rateCyclone = 5,
				rateTornado = 5,
				rateEarthQuake = 5,
				
				waveMobMini = true,
				waveMobsSmall = true,
				waveMobsMedium = true,
				waveMobsBig = true,
				waveMobsDekai = true,
				
			};
		// Passes no map texture and no saved map, unlike the mission and load paths.
		_GameNewCore.Init(null,null);
	}
	
	public static void End(){
		Allies.InstantNew(0,new Vector3(0.5f,0,0.5f),1);
		Game.datas.duration = 0;
		Game.datas.waveRun = true;
		Game.datas.cash = 500;
		Game._Debug("Done");
		Game.datas.energyUsed = 0;
		Game.datas.energySlot = 0;
		Game.datas.waveCount = 0;
		Analytic.FreePlaySessionStart();
		
		isActive = false;
	}
}
