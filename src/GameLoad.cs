/*
 * Rebuilds a saved game from the newline- and asterisk-delimited text that GameSave writes. Datas
 * parses the header lines (general data, waves, stats, mission, interface buttons) and the map
 * rows into a new SD_GameDatas. Game later re-reads the same PlayerPrefs entry, skips past the map
 * and recreates allies and enemies through LoadIA. Fields are read purely by position, so every
 * read order here must match the write order in GameSave.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using System.Globalization;

public class GameLoad : MonoBehaviour
{
	// VARIABLES -----------------------------------------------------------------------------------------------
	static public string separator = "\\*";
	
	static private byte indexDatas = 0;
	static private byte indexWave = 1;
	static private byte indexStats = 2;
	static private byte indexMission = 3;
	static private byte indexInterface = 4;
	static private byte indexMap = 5;
	
	// METHODS -------------------------------------------------------------------------------------------------
	static public SD_GameDatas Datas(string save)
	{	Debug.Log("GameLoad.Datas() >> IN ");
		
		byte j;
		string[] datas;
		
		SD_GameDatas _datas = new SD_GameDatas();
		
		// Every field ends with a separator, so each split line has a trailing empty element that
		// is never read.
		string[] lines = Regex.Split(save, "\n");
		
		// datas
		j = 0;
		datas = Regex.Split(lines[indexDatas], separator);
		_datas.name = datas[j];
		j++;
			_datas.type = int.Parse(datas[j]);
		j++;
			// Level size is stored as "x,y" inside a single field, so "64,48" becomes (64, 48).
			_datas.levelSize = new Vector2(float.Parse(Regex.Split(datas[j], ",")[0]), float.Parse(Regex.Split(datas[j], ",")[1]));
		j++;
			_datas.duration = float.Parse(datas[j]);	
		j++;
		Debug.Log("GameLoad.Datas() >> datas.duration = " + _datas.duration + ";");
		
			_datas.clock = float.Parse(datas[j]);
		j++;
			_datas.dayCount = int.Parse(datas[j]);
		j++;
			_datas.season = datas[j];
		j++;
		Debug.Log("GameLoad.Datas() >> " + _datas.season + ";");	
			_datas.isNight = bool.Parse(datas[j]);	
		j++;
			_datas.doNight = bool.Parse(datas[j]);	
		j++;
			_datas.rateRedMoon = byte.Parse(datas[j]);
		j++;
			_datas.isRedMoon = bool.Parse(datas[j]);	
		j++;
			_datas.rateRain = byte.Parse(datas[j]);
		j++;
			_datas.isRain = bool.Parse(datas[j]);	
		j++;
			_datas.stopTimeRain = byte.Parse(datas[j]);
		j++;
			_datas.rateCyclone = byte.Parse(datas[j]);
		j++;
			_datas.isCyclone = bool.Parse(datas[j]);	
		j++;
			_datas.stopTimeCyclone = byte.Parse(datas[j]);
		j++;
			_datas.rateTornado = byte.Parse(datas[j]);
		j++;
			_datas.isTornado = bool.Parse(datas[j]);	
		j++;
			_datas.stopTimeTornado = byte.Parse(datas[j]);
		j++;
			_datas.rateEarthQuake = byte.Parse(datas[j]);
		j++;
			_datas.isEarthQuake = bool.Parse(datas[j]);	
		j++;
			_datas.stopTimeEarthQuake = float.Parse(datas[j]);
		j++;
			_datas.startTimeEarthQuake = float.Parse(datas[j]);
		j++;
			_datas.pickEarthQuake = float.Parse(datas[j]);
		j++;
		
		// wave
		j = 0;
		datas = Regex.Split(lines[indexWave], separator);
			_datas.waveRun = bool.Parse(datas[j]);
		j++;
			_datas.waveCount = int.Parse(datas[j]);
		j++;
			_datas.waveIncrement = int.Parse(datas[j]);
		j++;
			_datas.waveDelay = int.Parse(datas[j]);
		j++;
			_datas.waveNext = float.Parse(datas[j]);
		j++;
			_datas.waveMobMini = bool.Parse(datas[j]);
		j++;
			_datas.waveMobsSmall = bool.Parse(datas[j]);
		j++;
			_datas.waveMobsMedium = bool.Parse(datas[j]);
		j++;
			_datas.waveMobsBig = bool.Parse(datas[j]);
		j++;
			_datas.waveMobsDekai = bool.Parse(datas[j]);
		j++;
		
		// stats
		j = 0;
		datas = Regex.Split(lines[indexStats], separator);
			_datas.cash = int.Parse(datas[j]);
		j++;
			_datas.structureLight = int.Parse(datas[j]);
		j++;
			_datas.structureLightDestroyed = int.Parse(datas[j]);
		j++;
			_datas.structureCash = int.Parse(datas[j]);
		j++;
			_datas.structureCashDestroyed = int.Parse(datas[j]);
		j++;
			_datas.structureEnergy = int.Parse(datas[j]);
		j++;
			_datas.structureEnergyDestroyed = int.Parse(datas[j]);
		j++;
			_datas.structureTowerShort = int.Parse(datas[j]);
		j++;
			_datas.structureTowerShortDestroyed = int.Parse(datas[j]);
		j++;
			_datas.structureTowerLong = int.Parse(datas[j]);
		j++;
			_datas.structureTowerLongDestroyed = int.Parse(datas[j]);
		j++;
			_datas.mobKilled = int.Parse(datas[j]);
		j++;
			_datas.mobActive = int.Parse(datas[j]);
		j++;
			_datas.mobTotal = int.Parse(datas[j]);
		j++;
			_datas.mobMini = int.Parse(datas[j]);
		j++;
			_datas.mobSmall = int.Parse(datas[j]);
		j++;
			_datas.mobMedium = int.Parse(datas[j]);
		j++;
			_datas.mobBig = int.Parse(datas[j]);
		j++;
			_datas.smobDekai = int.Parse(datas[j]);
		j++;
		
		// mission
		if(_datas.type == 1)
		{
			// The mission line is read only for type 1, so a "no mission" placeholder on other
			// types is never parsed.
			datas = Regex.Split(lines[indexMission], separator);
			string _key = datas[0];
			byte _indexMission = 0;
			
			j = 0;
			
			// Linear search by key. When no mission matches, _indexMission stays 0 and the first
			// entry in Missions.all is used.
			for (j = 0; j < Missions.all.Count; j++)
				if(Missions.all[j].key == _key)
				{
					_indexMission = j;
					break;
				}
			
			_datas.mission = Missions.all[_indexMission];
			// The saved step is written onto the mission object taken from Missions.all.
			_datas.mission.currentStep = byte.Parse(datas[1]);
		}
		
		
		// interface
		j = 0;
		datas = Regex.Split(lines[indexInterface], separator);
			// Five comma-separated booleans, as bool.ToString writes them, e.g.
			// "True,False,False,False,False".
			_datas.buttonFrozen = new bool[5]{bool.Parse(Regex.Split(datas[j], ",")[0]), bool.Parse(Regex.Split(datas[j], ",")[1]), bool.Parse(Regex.Split(datas[j], ",")[2]), bool.Parse(Regex.Split(datas[j], ",")[3]), bool.Parse(Regex.Split(datas[j], ",")[4])};
		j++;
		
		// map
		j = 0;
		_datas.map = new System.Collections.Generic.List<string>();
		// Each map row is kept as the raw line of type,rotation pairs.
		for (j = indexMap; j < lines.Length; j++)
		{
			if(lines[j] == string.Empty)
				break;
			
			_datas.map.Add(lines[j]);
		}
			

		
		
		return _datas;
	}
	// -----
	static public void Game(SD_GameDatas datas)
	{
		// Reads the same key that GameSave.CurrentGame writes under.
		string save = PlayerPrefs.GetString(PlayerPref.gameSave + "_" + datas.name);
		
		string[] lines = Regex.Split(save, "\n");
		int j = 0;
		
		// increase j to passe Data and Stats lines
		for (j = 0; j < lines.Length; j++)
		{
			if(lines[j] == string.Empty)
				break;
		}
		
		// The first empty line sits between the last map row and the allies, because GameSave ends
		// each map row with a newline and starts each unit line with another. With no allies, the
		// next line is also empty, so the ally loop ends at once and the j++ below lands on the
		// first enemy.
		j++;
		// load allies life & energy
		for (j = j; j < lines.Length; j++)
		{
			if(lines[j] == string.Empty || lines[j] == null)
				break;
			
			SD_IA ia = LoadIA(lines[j]);
			
			// A saved ally is created only when no ally in Allies.all already stands at the same
			// goPosition, so units already present are not duplicated.
			bool isIdentique = true;
			
			foreach (SD_IA _ia in Allies.all)
			{
				if(_ia.goPosition == ia.goPosition)
				{
					isIdentique = false;
					break;	
				}
			}
			
			if(isIdentique)
				Allies.NewFromSave(ia);
		}
		
		j++;
		
		// load enemies life & energy
		for (j = j; j < lines.Length; j++)
		{
			if(lines[j] == string.Empty)
				break;
			
			Enemies.NewFromSave(LoadIA(lines[j]));
		}
		
		// Allies are activated only after both lists have been loaded.
		foreach (SD_IA _ia in Allies.all)
		{
			_ia.SetActive();
		}
		
		Debug.Log("GameLoad.Game() >> OUT");
	}
	// -------------------------
	static private SD_IA LoadIA(string ASCII)
	{
		// Fields follow SaveIA's write order exactly; a byte index is enough for the 26 fields.
		byte j = 0;
		
		string[] infos = Regex.Split(ASCII, separator);
		SD_IA ia = new SD_IA();
		ia.life = new SD_IA_Life();
		
		ia.isAllie = bool.Parse(infos[j]);
		j++;
			ia.index = short.Parse(infos[j]);
		j++;
			ia.name = infos[j];
		j++;
			ia.type = byte.Parse(infos[j]);
		j++;
			ia.level = byte.Parse(infos[j]);
		j++;
			ia.levelMax = byte.Parse(infos[j]);
		j++;
			ia.priceDefault = short.Parse(infos[j]);
		j++;
			ia.price = short.Parse(infos[j]);
		j++;
			ia.life.valueDefault = short.Parse(infos[j]);
		j++;
			ia.life.valueCurrent = short.Parse(infos[j]);
		j++;
			ia.energyDefault = short.Parse(infos[j]);
		j++;
			ia.energy = short.Parse(infos[j]);
		j++;
			ia.lightRadius = byte.Parse(infos[j]);
		j++;
			ia.moveSpeed = float.Parse(infos[j]);
		j++;
			byte seekRadiusDefault = byte.Parse(infos[j]);
		j++;
			byte seekRadius = byte.Parse(infos[j]);
		j++;
		
		// GameSave writes 0,0 for a unit without a seek component, so a zero default radius leaves
		// ia.seek unset.
		if(seekRadiusDefault != 0)
		{
			SD_IA_Seek seek = new SD_IA_Seek();
			seek.radiusDefault = seekRadiusDefault;
			seek.radius = seekRadius;
			
			ia.seek = seek;
		}
	
			ia.radiusEnemyIA = byte.Parse(infos[j]);
		j++;
			ia.attackPowerDefault = byte.Parse(infos[j]);
		j++;
			ia.attackPower = byte.Parse(infos[j]);
		j++;
			ia.attackSpeed = byte.Parse(infos[j]);
		j++;
			ia.attackDelay = float.Parse(infos[j]);
		j++;
			ia.defense = byte.Parse(infos[j]);
		j++;
			ia.size = byte.Parse(infos[j]);
		j++;
			ia.coefCash = byte.Parse(infos[j]);
		j++;
			ia.goPosition = Vector3FromString(infos[j]);
		j++;
			ia.goEulerRotation = Vector3FromString(infos[j]);
		j++;
		
		return ia;
	}
	// -------------------------
	static private Vector3 Vector3FromString(string str)
	{
		// Expects "x,y,z" written with the invariant culture, so "1.5,0,-3" becomes (1.5, 0, -3).
		string[] v = Regex.Split(str, ",");
		return new Vector3(float.Parse(v[0], CultureInfo.InvariantCulture), float.Parse(v[1], CultureInfo.InvariantCulture), float.Parse(v[2], CultureInfo.InvariantCulture));
	}
}
