/*
 * Owns the in-game clock and the day/night look. Start loads the sky and registers its material
 * with ShaderManager, and Init sets the season's hours and the blend for the saved clock. Update
 * advances the clock and calls Cycle, which fades the shader blend across one-hour sunrise and
 * sunset windows and rolls or clears the red moon.
 */
using UnityEngine;

public class WeatherDayNight : MonoBehaviour 
{
	private static GameObject goSky;
	private static Transform trSky;
	
	/// <summary>
	/// Game hours added per real second; at 0.05, one game hour lasts 20 seconds and a full day
	/// lasts 480.
	/// </summary>
	public static float timeCoef = 0.05f;
	
	/// <summary>
	/// Window bounds in whole hours; these defaults equal the Summer values and are overwritten by
	/// SeasonTimeSetup.
	/// </summary>
	private static byte sunriseStart = 6;
	private static byte sunriseEnd =   7;
	private static byte sunsetStart =  21;
	private static byte sunsetEnd =    22;
	
	public static Material matSky;
	
	private static Color rgbOrange = new Color(1.0f, 0.6f, 0f);
	private static Color rgbBlue = new Color(0f, 0.7f, 1.0f);
	
	public static float hour = 0;
	
	public static void Start()
	{
		goSky = Instantiate(Resources.Load("Assets/Sky/Sky_A")) as GameObject;
		goSky.name = "Sky";
		goSky.transform.parent = ObjectList.goAssetsRoot.transform;
		trSky = goSky.transform;
		
		matSky = goSky.GetComponent<MeshRenderer>().material;
		ShaderManager.matLs.Add(matSky);
	}
	
	public static void Init()
	{
		SeasonTimeSetup(Game.datas.season);
		
		ShaderManager.SetEmissive(Color.white);
		
		// Night runs from midnight through sunrise start and from sunset end on; it forces blend 1
		// and, if a red moon is saved, red emissive.
		if(Game.datas.clock <= sunriseStart || Game.datas.clock >= sunsetEnd)
		{
			//NUIT
			if(Game.datas.isRedMoon) WeatherRedMoon.Init();
			ShaderManager.SetMaterialsBlend(1.0f);
			Game.datas.isNight = true;
		}
		else if(Game.datas.clock >= sunriseStart || Game.datas.clock < sunsetEnd)
		{
			//JOUR
			ShaderManager.SetEmissive(Color.white);
			ShaderManager.SetMaterialsBlend(0f);
		}
		
		// The sky's uniform scale is the mean of the level's two sizes, e.g. 100 and 60 give 80.
		float m = (Game.datas.levelSize.x + Game.datas.levelSize.y)/2;
		trSky.localScale = new Vector3(m, m, m);
	}
	
	public static void Update()
	{
		Game.datas.clock += timeCoef*Time.deltaTime;
		hour = Game.datas.clock;
		
		Cycle();
	}
	
	private static void Cycle()
	{
		// Past 24 the clock wraps to 0 and a new day is counted.
		if(Game.datas.clock >= 24)
		{
			Game.datas.clock = 0;
			Game.datas.isNight = true;
			Game.datas.dayCount++;
			Debug.Log("WeatherDayNight.Cycle() >> daycount = " + Game.datas.dayCount + ";");
		}
		else if(Game.datas.clock > sunriseStart && Game.datas.clock <= sunriseEnd)
		{
			// tVal runs from 1 down to 0 across the window. For example, Summer clock 6.25 gives
			// 0.75, so the blend falls from night 1 to day 0, or from 0.5 under a red moon.
			float tVal = sunriseEnd-Game.datas.clock;
			if(Game.datas.isRedMoon)
			{
				WeatherRedMoon.Begin(tVal);
				ShaderManager.SetMaterialsBlend(Mathf.Lerp(0f, .5f, tVal));
				matSky.SetColor("_Emissive", Color.Lerp(Color.white, Color.red, tVal));
			}
			else
			{
				ShaderManager.SetMaterialsBlend(Mathf.Lerp(0f, 1f, tVal));
			}
				
			if(Game.datas.clock >= (float)sunriseStart + 0.5f) Game.datas.isNight = false;
			
			
		}
		else if(Game.datas.clock > sunsetStart && Game.datas.clock < sunsetEnd) 
		{
			// testDone limits the red moon roll to once per sunset window.
			if(!WeatherRedMoon.testDone)
			{
				WeatherRedMoon.Test();
			}
			
			// As tVal falls, the blend rises from 0 toward 1 (0.5 under a red moon) and the sky's
			// emissive goes from white to red.
			float tVal = sunsetEnd-Game.datas.clock;
			if(Game.datas.isRedMoon)
			{
				WeatherRedMoon.End(tVal);
				ShaderManager.SetMaterialsBlend(Mathf.Lerp(0.5f, 0f, tVal));
				matSky.SetColor("_Emissive", Color.Lerp(Color.red, Color.white, tVal));
			}
			else
			{
				ShaderManager.SetMaterialsBlend(Mathf.Lerp(1f, 0f, tVal));
			}
			
			if(Game.datas.clock >= (float)sunsetStart + 0.5f) Game.datas.isNight = true;
		}
		else
		{
			// A daytime frame outside both windows clears a finished roll so the next sunset rolls
			// again.
			if(!Game.datas.isNight && WeatherRedMoon.testDone)
			{
				WeatherRedMoon.Reset();
			}
		}
	}
	
	public static string Clock()
	{
		// Minutes are the fractional hour scaled to 60, floored and zero-padded; 7.0625 gives
		// "7:03". Hours are not padded.
		string m = Mathf.Floor(Mathf.Lerp(0f, 60f, Game.datas.clock-Mathf.Floor(Game.datas.clock))) + string.Empty;
		if(m.Length == 1) m = "0"+m;
		return Mathf.Floor(Game.datas.clock) + ":" + m;
	}
	
	/// <summary>
	/// Any other string leaves the current hours unchanged.
	/// </summary>
	public static void SeasonTimeSetup(string season)
	{
		if(season == "Summer")
		{
			sunriseStart = 6;
			sunriseEnd =   7;
			sunsetStart =  21;
			sunsetEnd =    22;
		}
		else if(season == "Autumn")
		{
			sunriseStart = 8;
			sunriseEnd =   9;
			sunsetStart =  19;
			sunsetEnd =    20;
		}
		else if(season == "Winter")
		{
			sunriseStart = 8;
			sunriseEnd =   9;
			sunsetStart =  18;
			sunsetEnd =    19;
		}
		else if(season == "Spring")
		{
			sunriseStart = 7;
			sunriseEnd =   8;
			sunsetStart =  20;
			sunsetEnd =    21;
		}
	}
	
	public static void State(bool state)
	{
		
	}
}
