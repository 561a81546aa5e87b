/*
 * Keeps lifetime statistics in PlayerPrefs, keyed per player and per set through Name.
 * AddToAllTheTime adds each count from Game.datas to a running total and also keeps the best
 * single-game value under the same key plus "_Best", while RecordCheck stores the longest game
 * duration. GetInt and GetFloat take an unprefixed stat name and add the prefix themselves.
 */
using UnityEngine;

public class PlayerStat : MonoBehaviour
{
	public static string suffixeBest 					= "_Best";
	public static string statsTime 						= "Time";
	public static string statsTimeRecord 				= "TimeRecord";
	public static string statsDayCount 					= "DayCount";
	public static string statsWave 						= "Wave";
	public static string statsCash 						= "Cash";
	public static string statsStructureLight 			= "StructureLight";
	public static string statsStructureLightDestroyed 	= "StructureLightDestroyed";
	public static string statsStructureCash 			= "StructureCash";
	public static string statsStructureCashDestroyed 	= "StructureCashDestroyed";
	public static string statsStructureEnergy 			= "StructureEnergy";
	public static string statsStructureEnergyDestroyed 	= "StructureEnergyDestroyed";
	public static string statsStructureTowerShort 		= "StructureTowerShort";
	public static string statsStructureTowerShortDestroyed 	= "StructureTowerShortDestroyed";
	public static string statsStructureTowerLong 		= "StructureTowerLong";
	public static string statsStructureTowerLongDestroyed 	= "StructureTowerLongDestroyed";
	public static string statsMobKilled 				= "MobKilled";
	public static string statsMobMini 					= "MobMini";
	public static string statsMobSmall 					= "MobSmall";
	public static string statsMobMedium 				= "MobMedium";
	public static string statsMobBig 					= "MobBig";
	public static string statsMobDekai 					= "MobDekai";
	
	/// <summary>
	/// Deletes every PlayerPrefs key, including the settings, mission list and save data kept by
	/// PlayerPref, not only these stats.
	/// </summary>
	public static void ResetGame()
	{
		PlayerPrefs.DeleteAll();
	}
	
	public static void AddToAllTheTime()
	{
		// The keys passed here are already prefixed and AddStatInt adds no further prefix; for
		// player NoName the wave total goes to NoName_, the set name and _Wave, and its best to
		// the same key plus _Best.
		AddStatFloat(Name(statsTime), Game.datas.duration);
		AddStatInt(Name(statsDayCount), Game.datas.dayCount);
		AddStatInt(Name(statsWave), Game.datas.waveCount);
		AddStatInt(Name(statsCash), Game.datas.cash);
		AddStatInt(Name(statsStructureLight), Game.datas.structureLight);
		AddStatInt(Name(statsStructureLightDestroyed), Game.datas.structureLightDestroyed);
		AddStatInt(Name(statsStructureCash), Game.datas.structureCash);
		AddStatInt(Name(statsStructureCashDestroyed), Game.datas.structureCashDestroyed);
		AddStatInt(Name(statsStructureEnergy), Game.datas.structureEnergy);
		AddStatInt(Name(statsStructureEnergyDestroyed), Game.datas.structureEnergyDestroyed);
		AddStatInt(Name(statsStructureTowerShort), Game.datas.structureTowerShort);
		AddStatInt(Name(statsStructureTowerShortDestroyed), Game.datas.structureTowerShortDestroyed);
		AddStatInt(Name(statsStructureTowerLong), Game.datas.structureTowerLong);
		AddStatInt(Name(statsStructureTowerLongDestroyed), Game.datas.structureTowerLongDestroyed);
		AddStatInt(Name(statsMobKilled), Game.datas.mobKilled);
		AddStatInt(Name(statsMobMini), Game.datas.mobMini);
		AddStatInt(Name(statsMobSmall), Game.datas.mobSmall);
		AddStatInt(Name(statsMobMedium), Game.datas.mobMedium);
		AddStatInt(Name(statsMobBig), Game.datas.mobBig);
		AddStatInt(Name(statsMobDekai), Game.datas.smobDekai);
	}
	
	public static void RecordCheck()
	{
		// GetFloat prefixes statsTimeRecord itself, so the read and the write use the same key;
		// with no record stored it reads 0, so any positive duration is saved.
		if(Game.datas.duration > GetFloat(statsTimeRecord))
		{
			PlayerPrefs.SetFloat(Name(statsTimeRecord), Game.datas.duration);
		}
	}


	//----------------------------------------
	private static void AddStatInt(string stat, int _value)
	{
		// Example: with a stored total of 10, a best of 4 and 6 this game, the total becomes 16
		// and the best 6; a later game of 3 raises the total to 19 and leaves the best at 6. A
		// missing key reads 0 for both.
		PlayerPrefs.SetInt(stat, PlayerPrefs.GetInt(stat) + _value);
		string _stat = stat + suffixeBest;
		float statBest = PlayerPrefs.GetInt(_stat);
		if(statBest < _value)
		{
			PlayerPrefs.SetInt(_stat, _value);
		}
	}

	private static void AddStatFloat(string stat, float _value)
	{
		// Same scheme as AddStatInt, for float values such as game duration.
		PlayerPrefs.SetFloat(stat, PlayerPrefs.GetFloat(stat) + _value);
		string _stat = stat + suffixeBest;
		float statBest = PlayerPrefs.GetFloat(_stat);
		if(statBest < _value)
		{
			PlayerPrefs.SetFloat(_stat, _value);
		}
	}
	//------------------------------------------
	
	public static int GetInt(string stat)
	{
		return PlayerPrefs.GetInt(Name(stat));
	}
	
	public static float GetFloat(string stat)
	{
		return PlayerPrefs.GetFloat(Name(stat));
	}
	
	private static string Name(string stat)
	{
		// For player NoName the Wave stat becomes NoName_, then Game.setName, then _Wave, so
		// changing either name moves to a separate set of stats.
		return Game.playerName + "_" + Game.setName + "_" + stat;
	}
	
	#region TEST
	//Boolean
	public static int SetIntFromBool(bool state)
	{
		return (state)?1:0;
	}
	
	public static bool SetBoolFromInt(int value)
	{
		return (value == 1)?true:false;
	}
	#endregion
}
