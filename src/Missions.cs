/*
 * Reads the mission table for the current set from a tab-separated text resource into all, then
 * applies saved progress through PlayerPref.LoadMissions. LoadLanguage then overwrites names and
 * descriptions from a localized table matched by row position. Instantiate hands out a fresh
 * SD_Mission copied from one loaded entry. _isReady is set only after Start has finished loading.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Missions : MonoBehaviour {
	public static bool _isReady;
	public static List<SD_Mission> all;
	
	public static void Start(){		
		Load ();
		
		_isReady = true;
	}
	/// <summary>
	/// Copies only the fields listed here; wave settings, weather rates and textures keep their
	/// default values in the copy. index must be valid in all.
	/// </summary>
	public static SD_Mission Instantiate (byte index){
		return new SD_Mission(){	
			index = index,
			key = all[index].key,
			totalStep = all[index].totalStep,	
			name = all[index].name,
			difficulty = all[index].difficulty,
			mapName = all[index].mapName,
			cashStart = all[index].cashStart,
			timeStart = all[index].timeStart,
			cashEnd = all[index].cashEnd,
			dayEnd = all[index].dayEnd,
			waveEnd = all[index].waveEnd,
			lightEnd = all[index].lightEnd,
			extractorEnd = all[index].extractorEnd,
			energyEnd = all[index].energyEnd,
			towerShortEnd = all[index].towerShortEnd,
			towerLongEnd = all[index].towerLongEnd,
			descriptionMenu = all[index].descriptionMenu,
			descriptionStart = all[index].descriptionStart,
		};
	}

	/// <summary>
	/// Replaces the list before parsing, so calling it again reloads instead of appending
	/// duplicates.
	/// </summary>
	public static void Load(){
		all = new List<SD_Mission>();
		LoadDatas (Game.setName);
		PlayerPref.LoadMissions();
	}

	/// <summary>
	/// Splits the text on "\n" and skips the first two lines; each later line is split on tabs.
	/// </summary>
	static void LoadDatas(string setName){
		string resourcepath = "Gameplay/" + setName + "/GamePlay_" + setName + "_Missions";
		TextAsset gameplayDataFile = Resources.Load (resourcepath) as TextAsset;
		string str = gameplayDataFile.text;
		string[] datasColumn = VELDANIA.Parse.String.ToArray(str, "\n");

		for (byte column=2; column< datasColumn.Length; column++) {
			string[] row = VELDANIA.Parse.String.ToArray(datasColumn[column], "\t");
			if(row.Length >= 7){
				// Each cell is parsed with its type's Parse, so a non-numeric cell or a value
				// above a byte's 255 throws and stops the load. Cells 8, 19 and 25 are not read.
				SD_Mission m = new SD_Mission(){
					key = row[0],
					name = row[1],
					difficulty = byte.Parse(row[2]),
					cashStart = short.Parse  (row[3]),
					timeStart = byte.Parse  (row[4]),
					waveIncrement = byte.Parse  (row[5]),
					waveDelay = byte.Parse  (row[6]),
					waveStart = byte.Parse  (row[7]),
					dayEnd = byte.Parse  (row[9]),
					timeEnd = byte.Parse  (row[10]),
					cashEnd = short.Parse  (row[11]),
					waveEnd = short.Parse  (row[12]),
					lightEnd = byte.Parse  (row[13]),
					extractorEnd = byte.Parse  (row[14]),
					energyEnd = byte.Parse  (row[15]),
					towerShortEnd = byte.Parse  (row[16]),
					towerLongEnd = byte.Parse  (row[17]),
					borderMapEnd = bool.Parse  (row[18]),
					
					waveMobMini = bool.Parse  (row[20]),
					waveMobsSmall = bool.Parse  (row[21]),
					waveMobsMedium = bool.Parse  (row[22]),
					waveMobsBig = bool.Parse  (row[23]),
					waveMobsDekai = bool.Parse  (row[24]),
					doNight =  bool.Parse  (row[26]),
					season = row[27],
					rateRedMoon = byte.Parse  (row[28]),
					rateRain = byte.Parse  (row[29]),
					rateCyclone = byte.Parse  (row[30]),
					rateTornado = byte.Parse  (row[31]),
					rateEarthQuake = byte.Parse  (row[32]),
					
					texMap = LoadMap (row[0], setName),
					texPreview = Resources.Load("GUI/" + setName + "/MissionPreview/GUI_" + setName + "_Mission_" + row[0]) as Texture2D 
				};
				// Init runs before the mission is added to the list.
				m.Init();
				all.Add(m);
			}
		}
	}
	public static void LoadLanguage (string setName, string language){
		Debug.Log ("LoadLanguage(" + setName + ", " + language + ")");
		string filePath = "Gameplay/" + setName + "/_" + language  + "/GamePlay_" + setName + "_" + language + "_Mission";
		print(filePath);
		TextAsset gameplayDataFile = Resources.Load(filePath) as TextAsset;
		string str = gameplayDataFile.text;
		string[] datasColumn = VELDANIA.Parse.String.ToArray(str, "\n");
		
		for (byte column=2; column< datasColumn.Length; column++) {
			if(datasColumn[column].Length > 10){
				string[] row = VELDANIA.Parse.String.ToArray(datasColumn[column], "\t");

				all[column-2].name = MessageSetup(row[1]);
				all[column-2].descriptionMenu = MessageSetup(row[2]);
				all[column-2].descriptionStart = MessageSetup(row[3]);
			}
		}
	}
	/// <summary>
	/// Adds a line break after ". " and after "! ", writing a period in both cases, and removes
	/// double quotes; "Go! Now." becomes "Go.\nNow.".
	/// </summary>
	static string MessageSetup(string str){
		str = str.Replace (". ", ".\n");
		str = str.Replace ("! ", ".\n");
		str = str.Replace ("\"", string.Empty);
		return str;
	}
	/// <summary>
	/// Finds the map texture by mission key; Resources.Load returns null when no such asset exists.
	/// </summary>
	public static Texture2D LoadMap(string key, string setName){	
		string resourceName = "GamePlay/" + setName + "/MissionsMap/" + setName + "_Map_Mission_" + key;
		return Resources.Load (resourceName) as Texture2D;
	}
}
