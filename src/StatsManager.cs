/*
 * Counts structures built or lost in Game.datas by type: 1 light, 2 cash, 3 energy, 4 short tower,
 * 5 long tower, and any other code changes nothing. A true state counts a build, false a loss.
 */
using UnityEngine;

public class StatsManager : MonoBehaviour
{
	public static void Allie(int type, bool state)
	{
		if(state)
		{
			if(type == 1) 		Game.datas.structureLight ++;
			else if(type == 2) 	Game.datas.structureCash ++;
			else if(type == 3) 	Game.datas.structureEnergy ++;
			else if(type == 4) 	Game.datas.structureTowerShort ++;
			else if(type == 5) 	Game.datas.structureTowerLong ++;
		}
		else 
		{
			if(type == 1) 		Game.datas.structureLightDestroyed ++;
			else if(type == 2) 	Game.datas.structureCashDestroyed ++;
			else if(type == 3) 	Game.datas.structureEnergyDestroyed ++;
			else if(type == 4) 	Game.datas.structureTowerShortDestroyed ++;
			else if(type == 5) 	Game.datas.structureTowerLongDestroyed ++;
		}
	}
}
