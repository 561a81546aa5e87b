/*
 * Schedules the random weather events. Start creates rain, cyclone, tornado and earthquake objects
 * through PrepareGo, which needs WeatherCore.tr. Update compares Game.datas.duration with two
 * deadlines to roll new events and poll for their ends.
 */
using UnityEngine;

public class WeatherEvent : MonoBehaviour
{
	private static float testNext = 0;
	private static float testStopTimeNext = 0;
	
	public static void Start()
	{
		WeatherEventRain.Start();
		WeatherEventCyclone.Start();
		WeatherEventTornado.Start();
		WeatherEventEarthQuake.Start();
	}
	
	public static void Init()
	{
		WeatherEventCyclone.go.SetActive(true);
		WeatherEventEarthQuake.go.SetActive(true);
		WeatherEventRain.go.SetActive(true);
		WeatherEventTornado.go.SetActive(true);
	}
	
	/// <summary>
	/// Loads the FX_Weather_ prefab for the name and parents the instance under the weather root.
	/// </summary>
	public static GameObject PrepareGo(string assetName)
	{
		GameObject go = Instantiate(Resources.Load("FX/Weather/FX_Weather_" + assetName)) as GameObject;
		go.name = "Weather_" + assetName;
		go.transform.parent = WeatherCore.tr;
		
		return go;
	}
	
	public static void Update()
	{
		if(Game.datas.duration > testNext)
		{
			TestNext();
		}
		if(Game.datas.duration > testStopTimeNext)
		{
			TestStop();
		}
	}
	
	public static void TestNext()
	{
		// Rolls only when no event is active. Otherwise testNext stays in the past, so this check
		// repeats every frame.
		if(	!WeatherEventCyclone.isActive &&
			!WeatherEventEarthQuake.isActive &&
			!WeatherEventRain.isActive &&
			!WeatherEventTornado.isActive)
		{
			WeatherEventRain.TestNext();
			WeatherEventCyclone.TestNext();
			WeatherEventTornado.TestNext();
			WeatherEventEarthQuake.TestNext();
			
			// The next roll is 10 units after the truncated duration; 123.7 gives 133.
			testNext = (int)Game.datas.duration+10f;
		}
	}
	
	public static void TestStop()
	{
		WeatherEventRain.TestStop();
		WeatherEventCyclone.TestStop();
		WeatherEventTornado.TestStop();
		
		// Rain, cyclone and tornado are polled for their end every 0.5 of duration.
		testStopTimeNext = Game.datas.duration + 0.5f;
	}
	
	public static void _Debug(string name, float timeEnd)
	{
		Debug.LogWarning("@"+Game.datas.duration+"/"+testNext+"  Weather >> "+ name + " >> end @" + timeEnd);
	}
	
	public static bool TestTimeStop(bool isStoping, bool state, byte timeStop)
	{
		// Fires for an active, not yet stopping event once the clock is strictly within half an
		// hour of its end hour; for end hour 14, that is between 13.5 and 14.5.
		if(state && !isStoping && Game.datas.clock-0.5f < timeStop && Game.datas.clock+0.5f > timeStop)
		{
			return true;
		}
		return false;
	}
	
	public static byte RandomizeEndClock(float min, float max)
	{
		// Adds a random offset to the clock, truncates it and wraps past midnight: 20.4 plus 6.8
		// gives 27, stored as 3.
		byte m = (byte)(Game.datas.clock+Random.Range(min, max));
		if(m >= 24) m -= 24;
		return m;
	}
	
	public static void State(bool state)
	{
		if(state)
		{
			// The first roll then waits until duration passes 150.
			testNext = 150f;
		}
		else
		{
			WeatherEventRain.State(false);
			WeatherEventCyclone.State(false);
			WeatherEventTornado.State(false);
			WeatherEventEarthQuake.State(false);
		}
	}
}
