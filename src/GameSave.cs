/*
 * Serialises the running game into one string and stores it in PlayerPrefs under the game's name.
 * CurrentGame appends fields through Add into the shared static save buffer, writing one header
 * line per section, then one line per map row. SaveIA then fills one line for each living unit.
 * GameLoad reads the result back by position, so the field order here is the save format.
 */
using UnityEngine;
using System.Globalization;

public class GameSave : MonoBehaviour
{
	// VARIABLES -------------------------------------------------------------------------------------
	static public string separator = "*";
	
	/// <summary>
	/// Shared buffer that Add and SaveIA append to; CurrentGame clears it at the start of each
	/// save.
	/// </summary>
	static private string save;
	
	// METHODS ---------------------------------------------------------------------------------------
	static public void CurrentGame(SD_GameDatas datas)
	{
		save = string.Empty;
		
		// game type
		Add(datas.name);
		Add(datas.type);
		
		// level size
		Add(datas.levelSize.x + "," + datas.levelSize.y);
		
		// clock
		Add(datas.duration);
		Add(datas.clock);
		Add(datas.dayCount);
		Add(datas.season);
		
		Add(datas.isNight);
		Add(datas.doNight);
		
		Add(datas.rateRedMoon);
		Add(datas.isRedMoon);
		
		Add(datas.rateRain);
		Add(datas.isRain);
		Add(datas.stopTimeRain);
		
		Add(datas.rateCyclone);
		Add(datas.isCyclone);
		Add(datas.stopTimeCyclone);
		
		Add(datas.rateTornado);
		Add(datas.isTornado);
		Add(datas.stopTimeTornado);
		
		Add(datas.rateEarthQuake);
		Add(datas.isEarthQuake);
		Add(datas.stopTimeEarthQuake);
		Add(datas.startTimeEarthQuake);
		Add(datas.pickEarthQuake);

		save += "\n";
		
		// WAVES
		Add(datas.waveRun);
		Add(datas.waveCount);
		Add(datas.waveIncrement);
		Add(datas.waveDelay);
		Add(datas.waveNext);
		Add(datas.waveMobMini);
		Add(datas.waveMobsSmall);
		Add(datas.waveMobsMedium);
		Add(datas.waveMobsBig);
		Add(datas.waveMobsDekai);
		save += "\n";

		// STATS, cash, structures
		Add(datas.cash);
		Add(datas.structureLight);
		Add(datas.structureLightDestroyed);
		Add(datas.structureCash);
		Add(datas.structureCashDestroyed);
		Add(datas.structureEnergy);
		Add(datas.structureEnergyDestroyed);
		Add(datas.structureTowerShort);
		Add(datas.structureTowerShortDestroyed);
		Add(datas.structureTowerLong);
		Add(datas.structureTowerLongDestroyed);
		Add(datas.mobKilled);
		Add(datas.mobActive);
		Add(datas.mobTotal);
		Add(datas.mobMini);
		Add(datas.mobSmall);
		Add(datas.mobMedium);
		Add(datas.mobBig);
		Add(datas.smobDekai);
		save += "\n";
		
		// mission save
		if(datas.mission != null)
		{
			Add(datas.mission.key);
			Add(datas.mission.currentStep);
		}
		else
		{
			Add("no mission");
		}
		save += "\n";
		
		// interface btn frozen
		Add(datas.buttonFrozen[0] + "," + datas.buttonFrozen[1] + "," + datas.buttonFrozen[2] + "," + datas.buttonFrozen[3] + "," + datas.buttonFrozen[4]);
		save += "\n";
		
		// MAP
		for (int ir = 0; ir < datas.levelSize.x; ir++)
		{
			for (int ic = 0; ic < datas.levelSize.y; ic++)
			{
				// Each cell becomes "type,yaw" with the y rotation truncated to whole degrees, so
				// 270.4 saves as 270. Each ir value gets one save line.
				Add(Map.all[ir, ic].type + "," + (int)Map.all[ir, ic].go.transform.eulerAngles.y);
			}
			save += "\n";
		}
		
		// ALLIES
		SaveIA(Allies.all);
		// This newline, plus the one each unit line begins with, leaves an empty line between
		// allies and enemies, which GameLoad.Game uses to tell the two lists apart.
		save += "\n";
		
		//ENEMIES
		SaveIA(Enemies.all);

		string key = PlayerPref.gameSave + "_" + datas.name;
		
		Debug.Log(key);
		
		PlayerPrefs.SetString(key, save);

		Debug.Log(save);
	}
	// -------------------------
	static private string SaveIA(System.Collections.Generic.List<SD_IA> iaLs)
	{
		foreach (SD_IA ia in iaLs)
		{
			// Dead units are left out of the save entirely.
			if(ia.isDead)
				continue;

			save += "\n";
				
				Add(ia.isAllie);
				Add(ia.index);
				Add(ia.name);
				Add(ia.type);
				
				Add(ia.level);
				Add(ia.levelMax);
				
				Add(ia.priceDefault);
				Add(ia.price);
				
				Add(ia.life.valueDefault);
				Add(ia.life.valueCurrent);
				
				Add(ia.energyDefault);
				Add(ia.energy);
				
				Add(ia.lightRadius);
				
				Add(ia.moveSpeed);
				
				// Zeros stand for no seek component, and LoadIA treats a zero default radius the
				// same way.
				if(ia.seek != null)
				{
					Add(ia.seek.radiusDefault);
					Add(ia.seek.radius);
				}
				else
				{
					Add(0);
					Add(0);
				}
				
				Add(ia.radiusEnemyIA);
				
				Add(ia.attackPowerDefault);
				Add(ia.attackPower);
				
				Add(ia.attackSpeed);
				Add(ia.attackDelay);
				
				Add(ia.defense);
				
				Add(ia.size);
				Add(ia.coefCash);
				
				Add(Vector3ToString(ia.go.transform.position));
				Add(Vector3ToString(ia.go.transform.eulerAngles));

			}
		return save;
	}
	// -------------------------
	static private string Vector3ToString(Vector3 vector)
	{
		// The invariant culture keeps the decimal point a dot, so GameLoad can split the vector on
		// commas.
		return vector.x.ToString(CultureInfo.InvariantCulture) + "," + vector.y.ToString(CultureInfo.InvariantCulture) + "," + vector.z.ToString(CultureInfo.InvariantCulture);
	}

	// -------------------------
	static private void Add(object content)
	{		
		// Uses the object's string form; every field, the last one included, is followed by the
		// separator.
		save += content + separator;
	}
}
