/*
 * Static hub for the weather systems. Start must run first: it creates the _Weather root that
 * event objects are parented to. Init then applies events, season and time of day, and Update
 * advances them on each unpaused frame.
 */
using UnityEngine;

public class WeatherCore : MonoBehaviour 
{
	public static GameObject go;
	public static Transform tr;
	
	public static void Start()
	{
		go = new GameObject("_Weather");
		tr = go.transform;
		tr.parent = ObjectList.goAssetsRoot.transform;
		
		WeatherDayNight.Start();
		WeatherRedMoon.Start();
		WeatherEvent.Start();
	}
	
	public static void Init()
	{
		WeatherEvent.Init();
		WeatherSeason.Init(Game.datas.season);
		WeatherDayNight.Init();
	}
	
	public static void Update()
	{
		if(!AppRun.isGamePaused)
		{
			ShaderManager.SetAmbiantPos();
			
			if(Game.datas.doNight) WeatherDayNight.Update();
			
			WeatherEvent.Update();
		}
	}
	
	public static bool RandomizeState(byte rate)
	{
		// The int overload yields 0..49. Rate 10 passes for 11 of 50 values (22%), rate 49 or more
		// always passes, and rate 0 still passes when 0 is drawn.
		byte m = (byte)Random.Range(0, 50);
		
		print ("RandomizeState >> " + m + " <= " + rate + ";");
		
		if(m <= rate) return true;
		else return false;
	}
	
	public static void State(bool state)
	{
		WeatherDayNight.State(state);
		WeatherRedMoon.Reset();
		WeatherEvent.State(state);
	}
}
