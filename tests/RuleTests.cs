// Rules of the game called in-process: the game's static classes with the engine stand-in and the
// Resources folder beside the tests, without a running scene.
using UnityEngine;
using Xunit;

public class RuleTests
{
	/// <summary>
	/// Runs once before any test in this class. It fixes the random seed so rolls repeat, and gives
	/// assets a root object before weather starts.
	/// </summary>
	static RuleTests()
	{
		UnityEngine.Random.generator = new System.Random(1);
		ObjectList.goAssetsRoot = new GameObject("_Assets");
		WeatherCore.Start();
		EngineLoop.Frame();
	}

	[Fact]
	public void RedMoonNightBeginsAtSunsetWhenRolledAndEndsWithTheDay()
	{
		// The clock starts at 20.5. The loop ends once the day count has moved on and the clock
		// reaches 8, so it spans one night.
		Game.datas = new SD_GameDatas { levelSize = new Vector2(40, 40), season = "Summer", doNight = true, clock = 20.5f, rateRedMoon = 49 };
		WeatherDayNight.Init();
		bool seen = false;
		while (Game.datas.dayCount == 0 || Game.datas.clock < 8)
		{
			EngineLoop.Frame();
			WeatherDayNight.Update();
			seen |= Game.datas.isRedMoon && Game.datas.isNight;
		}
		Assert.True(seen);
		// The red moon must be off by morning.
		Assert.False(Game.datas.isRedMoon);
		Assert.Equal(1, Game.datas.dayCount);
	}

	[Fact]
	public void EarthQuakeShakesTheCameraRoundWhereItStandsAndLeavesItThere()
	{
		Game.datas = new SD_GameDatas { levelSize = new Vector2(40, 40) };
		Vector3 rest = new Vector3(3, 0, 4);
		CameraCore.trRotateY = new GameObject("CameraRotateY").transform;
		CameraCore.trRotateY.position = rest;
		WeatherEventEarthQuake.Do();
		float far = 0;
		while (Game.datas.isEarthQuake)
		{
			// The test advances duration itself by 0.1 per pass. The loop ends only when the quake
			// clears isEarthQuake.
			Game.datas.duration += 0.1f;
			EngineLoop.Frame();
			far = Mathf.Max(far, Vector3.Distance(rest, CameraCore.trRotateY.position));
		}
		Assert.InRange(far, 0.01f, 1.5f);
		// When the quake ends, the camera must be back within 0.001 of where it started.
		Assert.True(Vector3.Distance(rest, CameraCore.trRotateY.position) < 0.001f);
	}

	[Fact]
	public void ClockGoalHoldsOnceItsDayAndTimeHavePassed()
	{
		SD_Mission mission = new SD_Mission { typeClock = true, dayEnd = 2, timeEnd = 12 };
		Game.datas = new SD_GameDatas { mission = mission, dayCount = 3, clock = 8 };
		// Day 3 is past dayEnd 2, so the goal holds at any clock value.
		Assert.True(_MissionType.TypeClock(mission));
		Game.datas.dayCount = 2;
		// On day 2 itself, clock 8 has not reached timeEnd 12.
		Assert.False(_MissionType.TypeClock(mission));
	}

	[Fact]
	public void NoWeatherEventStartsWhileAnotherRuns()
	{
		Game.datas = new SD_GameDatas { levelSize = new Vector2(40, 40), duration = 200, rateRain = 49, rateCyclone = 49, rateTornado = 49, rateEarthQuake = 49 };
		WeatherEventRain.Do();
		WeatherEvent.TestNext();
		// While rain runs, no other event may start, even with high rates.
		Assert.False(Game.datas.isCyclone || Game.datas.isTornado || Game.datas.isEarthQuake);
		WeatherEventRain.go.GetComponent<ComponentIA_Weather_Rain>().InstantOff();
		WeatherEvent.TestNext();
		// With rain switched off, the next check starts an event; with these rates and the seeded
		// generator, it is the cyclone.
		Assert.True(Game.datas.isCyclone);
	}
}
