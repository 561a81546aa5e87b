/*
 * Tornado event, run the same way as the cyclone: a rate roll starts it with an end hour 3 to 10
 * hours ahead, and it stops once near that hour or at once through State(false).
 */
using UnityEngine;

public class WeatherEventTornado : MonoBehaviour 
{
	public static bool isActive = false;
	public static GameObject go;
	private static bool isStopping = false;
	
	private static ComponentIA_Weather_Tornado component;
	
	public static void Start()
	{
		go = WeatherEvent.PrepareGo("Tornado");
		component = go.GetComponent<ComponentIA_Weather_Tornado>();
	}
	
	public static void TestNext()
	{
		if(!Game.datas.isTornado && Game.datas.rateTornado > 0 && WeatherCore.RandomizeState(Game.datas.rateTornado))
		{
			Do();
		}
	}
	
	public static void TestStop()
	{
		// isStopping is cleared again in Do, so each run sends the stop message once.
		if(WeatherEvent.TestTimeStop(isStopping, Game.datas.isTornado, Game.datas.stopTimeTornado))
		{
			isStopping = true;
			go.SendMessage("State", false);
		}
	}
	
	public static void Do()
	{
		isActive = true;
		
		Game.datas.stopTimeTornado = WeatherEvent.RandomizeEndClock(3f, 10f);
		Game.datas.isTornado = true;
		go.SendMessage("State", true);
		WeatherEvent._Debug("Tornado", Game.datas.stopTimeTornado);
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
