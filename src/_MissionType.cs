/*
 * Decides whether a non-tutorial mission is won. Check runs its nine goal tests at most once per
 * interval of Game.datas.duration. Each test returns true when its goal is off or already met, so
 * nine passes means every enabled goal is reached. The structure tests also store their counts in
 * public fields that the mission description reads.
 */
using UnityEngine;

public class _MissionType : MonoBehaviour {
	
	static float nextCheck;
	public static float lightCount;
	public static float extractorCount;
	public static float energyCount;
	public static float towerShortCount;
	public static float towerLongCount;
	public static float bordermapRate;

	public static bool Check(SD_Mission mission)	{

		//Si les mobs sont annihilés > verif if mission accomplish

		if(Game.datas.duration > nextCheck){

			// A byte is enough for the nine tests counted here.
			byte done =0;

			if(TypeCash(mission))done ++;
			if(TypeClock(mission))done ++;
			if(TypeWave(mission))done ++;
			if(TypeLight(mission))done ++;
			if(TypeExtractor(mission))done ++;
			if(TypeEnergy(mission))done ++;
			if(TypeTowerShort(mission))done ++;
			if(TypeTowerLong(mission))done ++;
			if(TypeBorderMap(mission))done ++;
			
			// When the goals are met, waves stop, but the mission ends only once no mobs remain;
			// until then it rechecks every 2 seconds. Unmet goals recheck every 5 seconds: unmet
			// at duration 12 means the next check comes after 17.
			if(done == 9){
				Game.datas.waveRun = false;

				if(Game.datas.mobActive == 0) return true;
				else nextCheck = Game.datas.duration + 2f;
			}
			else {
				nextCheck = Game.datas.duration + 5f;
			}
		}

		return false;
	}

	public static bool TypeCash(SD_Mission mission){
		if(mission.typeCash == true){
			if(Game.datas.cash >= Game.datas.mission.cashEnd)return true;
		}
		else return true;

		return false;
	}

	public static bool TypeClock(SD_Mission mission){
		if(mission.typeClock == true){
			// With dayEnd 3 and timeEnd 12: day 3 at clock 11 fails, day 3 at clock 12 passes, and
			// any clock on day 4 passes.
			if(Game.datas.dayCount > Game.datas.mission.dayEnd || (Game.datas.dayCount == Game.datas.mission.dayEnd && Game.datas.clock >= Game.datas.mission.timeEnd))return true;
		}
		else return true;

		return false;
	}

	public static bool TypeWave(SD_Mission mission){
		if(mission.typeWave == true){
			if(Game.datas.waveCount >= Game.datas.mission.waveEnd)return true;
		}
		else return true;

		return false;
	}

	public static bool TypeLight(SD_Mission mission){
		
		if(Game.datas.mission.typeLight == true){
			lightCount = 0;
			// Type 1 structures count while active, at any level.
			foreach(SD_IA s in Allies.all){
				if(s.type == 1 && s.go.activeSelf)lightCount ++;
			}				
			if(lightCount >= mission.lightEnd)return true;
		}
		else return true;
		
		return false;
	}

	public static bool TypeExtractor(SD_Mission mission){
		
		if(Game.datas.mission.typeExtrator == true){
			extractorCount = 0;
			foreach(SD_IA s in Allies.all){
				// Types 2 to 5 count only when active and at their maximum level.
				if(s.type == 2 && s.go.activeSelf && s.level == s.levelMax)extractorCount ++;
			}				
			if(extractorCount >= mission.extractorEnd)return true;
		}
		else return true;
		
		return false;
	}

	public static bool TypeEnergy(SD_Mission mission){
		
		if(Game.datas.mission.typeEnergy == true){
			energyCount = 0;
			foreach(SD_IA s in Allies.all){
				if(s.type == 3 && s.go.activeSelf && s.level == s.levelMax)energyCount ++;
			}				
			if(energyCount >= mission.energyEnd)return true;
		}
		else return true;
		
		return false;
	}

	public static bool TypeTowerShort(SD_Mission mission){
		
		if(Game.datas.mission.typeTowerShort == true){
			towerShortCount = 0;
			foreach(SD_IA s in Allies.all){
				if(s.type == 4 && s.go.activeSelf && s.level == s.levelMax)towerShortCount ++;
			}				
			if(towerShortCount >= mission.towerShortEnd)return true;
		}
		else return true;
		
		return false;
	}

	public static bool TypeTowerLong(SD_Mission mission){
		
		if(Game.datas.mission.typeTowerLong == true){
			towerLongCount = 0;
			foreach(SD_IA s in Allies.all){
				if(s.type == 5 && s.go.activeSelf && s.level == s.levelMax)towerLongCount ++;
			}				
			if(towerLongCount >= mission.towerLongEnd)return true;
		}
		else return true;
		
		return false;
	}

	public static bool TypeBorderMap(SD_Mission mission){
		
		if(Game.datas.mission.borderMapEnd == true){
			bordermapRate = 0;
			// Counts every type 5 ally, whatever its state or level, and passes at 100.
			foreach(SD_IA s in Allies.all){
				if(s.type == 5)bordermapRate ++;
			}				
			if(bordermapRate >= 100)return true;
		}
		else return true;
		
		return false;
	}
    
	public static void Reset(){
		nextCheck = 0;
		bordermapRate = towerLongCount = towerShortCount = energyCount = lightCount = 0;
	}
}
