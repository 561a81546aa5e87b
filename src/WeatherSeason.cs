/*
 * Season selection. Init either applies the given season to the shaders or picks and saves a
 * random one. Helpers toggle season-specific scene objects and switch seasons with hotkeys.
 */
using UnityEngine;

public class WeatherSeason : MonoBehaviour 
{
	public static string[] all = {
		"Spring", "Summer", "Autumn", "Winter"
	};
	
	public static void Init(string season)
	{
		Debug.Log("WeatherSeason.Init(" + season + ")");
		if(season == null || season == string.Empty)
		{
			// Only a randomly chosen season is written back to Game.datas; a given season is
			// applied without being stored.
			Game.datas.season = _Random();
			ShaderManager.SetSeason(Game.datas.season);
		}
		else ShaderManager.SetSeason(season);
	}
	
	private static string _Random()
	{
		return all[Random.Range(0, all.Length)];
	}
	
	public static void AssetsCheck(string season)
	{
		// Spring and Summer switch the named objects on, and the other seasons switch them off.
		if(season == all[0] || season == all[1]) AssetsState(true);
		else AssetsState(false);
	}
	
	private static void AssetsState(bool state)
	{
		AssetState("Faction_A_Main_A_Tree_A", state);
		AssetState("FX_Sakura_A", state);
	}
	
	private static void AssetState(string name, bool state)
	{
		// A name that GameObject.Find does not find only logs a warning.
		GameObject model = GameObject.Find (name);
		if(model)
		{
			model.SetActive(state);
		}
		else
		{
			Debug.LogWarning("WeatherSeason.AssetState (" + name + ", " + state + ") >> no Found;");
		}
	}
	
	public static void SwitchWithHotKey()
	{
		// U, I, O and P select Spring, Summer, Autumn and Winter; only the first matching key in
		// this order counts in a frame.
		if(Input.GetKeyDown(KeyCode.U))
		{
			Init(all[0]);
		}
		else if(Input.GetKeyDown(KeyCode.I))
		{
			Init(all[1]);
		}
		else if(Input.GetKeyDown(KeyCode.O))
		{
			Init(all[2]);
		}
		else if(Input.GetKeyDown(KeyCode.P))
		{
			Init(all[3]);
		}
	}
}
