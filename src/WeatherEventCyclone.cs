/*
 * Cyclone event. TestNext starts it by a rate roll when it is not already running. Do sets an end
 * hour 3 to 10 hours ahead and messages the effect object's State with true. TestStop sends State
 * false once near that hour, and State(false) switches the cyclone off at once.
 */
using UnityEngine;

public class WeatherEventCyclone : MonoBehaviour 
{
	public static GameObject go;
	private static bool isStopping = false;
	public static bool isActive = false;
	
	private static ComponentIA_Weather_Cyclone component;
	
	public static void Start()
	{
		go = WeatherEvent.PrepareGo("Cyclone");
		component = go.GetComponent<ComponentIA_Weather_Cyclone>();
	}
	
	public static void TestNext()
	{
		if(!Game.datas.isCyclone && Game.datas.rateCyclone > 0 && WeatherCore.RandomizeState(Game.datas.rateCyclone))
		{
			Do();
		}
	}
	
	public static void TestStop()
	{
		// isStopping keeps the stop message from being sent on every later poll.
		if(WeatherEvent.TestTimeStop(isStopping, Game.datas.isCyclone, Game.datas.stopTimeCyclone))
		{
			isStopping = true;
			go.SendMessage("State", false);
		}
	}
	
	public static void Do()
	{
		isActive = true;
		
		// isActive is cleared only by State(false), and it blocks all new rolls in
		// WeatherEvent.TestNext.
		Game.datas.stopTimeCyclone = WeatherEvent.RandomizeEndClock(3f, 10f);
		Game.datas.isCyclone = true;
		go.SendMessage("State", true);
		WeatherEvent._Debug("Cyclone", Game.datas.stopTimeCyclone);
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
