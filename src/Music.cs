/*
 * Loads the list of background tracks for a set from a tab-separated table, and reloads it only
 * when the set name changes. Load swaps in a track's clip, unloading the one held before, so only
 * one clip is referenced at a time.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Music : MonoBehaviour {
	public static bool _isReady;
	public static List<SD_Bgm> all;
	
	public static string currentSetName;
	
	public static void Init(string setName){
		if (setName != currentSetName) {
			currentSetName = setName;	
			all = new List<SD_Bgm>();
			LoadDatas (setName);
		}
		_isReady = true;
	}

	public static AudioClip current;
	/// <summary>
	/// Unloads the previous clip before loading the next. If loading fails, a warning is logged,
	/// null is returned and current becomes null, so the next call skips the unload.
	/// </summary>
	public static AudioClip Load(SD_Bgm bgm){		
		if (current) {
			Resources.UnloadAsset(current);
		}
		string filename = "Sound/" + currentSetName + "/BGM/" + bgm.fileName;
		current = Resources.Load (filename) as AudioClip;
		if(!current){ Debug.LogWarning("Musics.Load >> the following file couldn't be load : " + filename + ";"); }
		return current;
	}

	/// <summary>
	/// Skips two header lines and keeps rows with at least five cells.
	/// </summary>
	static void LoadDatas(string setName){
		string resourcepath = "Sound/" + setName + "/BGM/SD_BGM";
		TextAsset gameplayDataFile = Resources.Load (resourcepath) as TextAsset;
		string str = gameplayDataFile.text;
		string[] datasColumn = VELDANIA.Parse.String.ToArray(str, "\n");
		
		for (int column=2; column< datasColumn.Length; column++) {
			string[] row = VELDANIA.Parse.String.ToArray(datasColumn[column], "\t");
			if(row.Length >= 5){
				SD_Bgm m = new SD_Bgm(){
					title = row[0],
					album = row[1],
					artist = row[2],
					duration = row[3].Replace("x", ":"),
					fileName = row[4].Replace("\r", string.Empty),
				};
				all.Add(m);
			}
		}
	}
}
