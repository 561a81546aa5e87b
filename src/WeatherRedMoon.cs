/*
 * Red-moon state. It is rolled once per sunset, and its emissive tint fades in and out with the
 * day/night transition progress.
 */
using UnityEngine;

public class WeatherRedMoon : MonoBehaviour
{
	public static bool testDone = false;
	
	private static Color red = new Color(1.0f, 0.3f, 0.3f, 1f);
	
	public static void Start()
	{
		
	}
	
	public static void Test()
	{
		// testDone is set even when the roll fails, which blocks further rolls until Reset.
		if(WeatherCore.RandomizeState(Game.datas.rateRedMoon))
		{
			Game.datas.isRedMoon = true;
		}
		
		testDone = true;
	}
	
	public static void Init()
	{
		ShaderManager.SetEmissive(red);
	}
	
	public static void Begin(float progress)
	{
		// Progress 1 gives the red tint's green and blue (0.3), and progress 0 gives white.
		ShaderManager.SetEmissive(new Color(1, Mathf.Lerp(1, red.g, progress), Mathf.Lerp(1, red.b, progress), 1));
	}
	
	public static void End(float progress)
	{
		ShaderManager.SetEmissive(new Color(1, Mathf.Lerp(red.g, 1, progress), Mathf.Lerp(red.b, 1, progress), 1));
	}
	
	public static void Reset()
	{
		Game.datas.isRedMoon = false;
		testDone = false;
	}
}
