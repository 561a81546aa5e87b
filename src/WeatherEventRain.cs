/*
 * Rain event. A rate roll starts it with an end hour 3 to 10 hours ahead. TestStop messages the
 * rain object's State with false once near that hour, and State(false) switches it off at once.
 */
using UnityEngine;

public class WeatherEventRain : MonoBehaviour 
{
	public static bool isActive = false;
	public static GameObject go;
	private static bool isStopping = false;
	
	private static ComponentIA_Weather_Rain component;
	
	public static void Start()
	{
		go = WeatherEvent.PrepareGo("Rain");
		component = go.GetComponent<ComponentIA_Weather_Rain>();
	}
	
	public static void TestNext()
	{
		if(!Game.datas.isRain && Game.datas.rateRain > 0 && WeatherCore.RandomizeState(Game.datas.rateRain))
		{
			Do();
		}
	}
	
	public static void TestStop()
	{
		if(WeatherEvent.TestTimeStop(isStopping, Game.datas.isRain, Game.datas.stopTimeRain))
		{
			isStopping = true;
			
			go.SendMessage("State", false);

		}
	}
	
	public static void Do()
	{
		isActive = true;
		
		Game.datas.stopTimeRain = WeatherEvent.RandomizeEndClock(3f, 10f);
		Game.datas.isRain = true;
		// Starting calls the component's State directly, while stopping goes through SendMessage
		// on the object.
		component.State(true);
		WeatherEvent._Debug("Rain", Game.datas.stopTimeRain);
		isStopping = false;
	}
	
	public static void State(bool state)
	{
		if(!state)
		{
			isActive = false;
			isStopping = false;
			component.InstantOff();
			go.SetActive(false);
		}
	}
}
