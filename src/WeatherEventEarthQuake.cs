/*
 * Earthquake event. It is started by a rate roll like the other events, but its start and end are
 * kept in duration units rather than clock hours, and it is shut off only through State(false).
 */
using UnityEngine;

public class WeatherEventEarthQuake : MonoBehaviour 
{
	public static bool isActive = false;
	public static GameObject go;
	private static ComponentIA_Weather_EarthQuake component;
	
	public static void Start()
	{
		go = WeatherEvent.PrepareGo("EarthQuake");
		component = go.GetComponent<ComponentIA_Weather_EarthQuake>();
	}
	
	public static void TestNext()
	{
		if(!Game.datas.isEarthQuake && Game.datas.rateEarthQuake > 0 && WeatherCore.RandomizeState(Game.datas.rateEarthQuake))
		{
			Do();
		}
	}
	
	public static void TestStop()
	{
		
	}
	
	public static void Do()
	{
		isActive = true;
		
		Game.datas.startTimeEarthQuake = Game.datas.duration;
		// The int overload of Random.Range gives 8 to 11, so the quake is set to end 8 to 11
		// duration units after it starts.
		Game.datas.stopTimeEarthQuake = Game.datas.duration + Random.Range(8, 12);
		
		Game.datas.isEarthQuake = true;
		
		go.SendMessage("State", true);
		WeatherEvent._Debug("EarthQuake", Game.datas.stopTimeEarthQuake);
	}
	
	public static void State(bool state)
	{
		if(!state)
		{
			isActive = false;
			component.InstantOff();
			go.SetActive(false);
		}
	}
}
