/*
 * Drives the game through Host.Run with scripts of taps, drags, frame waits and screen dumps, then
 * checks the captured screens, log lines and the PlayerPrefs file that both runs of a test share.
 * One test walks the pause menu. The other saves a free-play game on one run, loads it twice on a
 * later run with the same prefs, and then saves and reloads a mission.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class SaveLoadTests
{
	[Fact]
	public void PauseMenuResumesAtSpeedOpensOptionsSavesRestartsAndLeaves()
	{
		// Screens count in order of "screen": 0 running, 1 paused, 2 resumed, 3 sixty frames
		// later, 4 options, 5 back at pause, 6 saved, 7 main menu.
		string script = FreePlayTests.Start + "tap x1\nscreen\ntap ||\nframes 60\nscreen\ntap Resume\nscreen\nframes 60\nscreen\n"
			+ "tap ||\ntap Options\nscreen\ntap Back\nscreen\ntap Save game\nscreen\ntap Back\n"
			+ "tap Restart\ntap Yes\nframes 300\ntap ||\ntap Main menu\ntap Yes\nscreen\n";
		string output = Host.Run(script, FreePlayTests.Unlocked());
		string clock = FreePlayTests.Hud(Host.Screen(output, 0))[4];
		Assert.Contains("] Resume\n", Host.Screen(output, 1));
		Assert.DoesNotContain("] x2\n", Host.Screen(output, 1));
		Assert.Contains("] x2\n", Host.Screen(output, 2));
		// HUD field 4 is the clock: it stays still through 60 paused frames, then moves once
		// resumed.
		Assert.Equal(clock, FreePlayTests.Hud(Host.Screen(output, 2))[4]);
		Assert.NotEqual(clock, FreePlayTests.Hud(Host.Screen(output, 3))[4]);
		Assert.Contains("] Show the placement grid", Host.Screen(output, 4));
		Assert.Contains("] Resume\n", Host.Screen(output, 5));
		Assert.Contains("] Game saved\n", Host.Screen(output, 6));
		// Restart begins free play a second time, so the start event is logged twice.
		Assert.Equal(2, Regex.Matches(output, "Flurry event: FreePlay_Start").Count);
		Assert.Contains("] Missions\n", Host.Screen(output, 7));
	}

	// The creature rows of the saves in a PlayerPrefs file: index, name, type.
	static string[] Creatures(string prefs) { return Regex.Matches(prefs, @"\\nFalse\*\d+\*\w+\*\d+\*").Select(m => m.Value).ToArray(); }

	static readonly string[] French = { "--culture", "fr-FR" };	// a device whose decimal separator is a comma

	[Fact]
	public void SavedGameIsListedAndLoadsWithItsStructuresTwice()
	{
		string prefs = FreePlayTests.Unlocked();
		string first = Host.Run(FreePlayTests.Start + "drag GUI_Set_A_Energy_Default 544 490\ndrag GUI_Set_A_Light_Default 480 461\n"
			+ "tap x1\ntap x2\ntap x3\nframes 900\nscreen\ntap ||\ntap Save game\n", prefs, French);	// a wave has come
		string saved = File.ReadAllText(prefs);
		string cash = FreePlayTests.Hud(Host.Screen(first, 0))[0];
		// The stats drawer stays open from one game to the next.
		string load = "tap Load game\nscreen\ntap Load\nframes 300\n{0}frames 20\nscreen\nwhere 1 - Energy\nwhere 2 - Light\nwhere 3 - Energy\n";
		// The load script runs twice, so screens 0 and 2 are the save lists and screens 1 and 3
		// are the loaded games.
		string output = Host.Run("tap GUI_LanguageFlag_A_EN_ON\n" + string.Format(load, "tap GUI_Set_A_MenuStats_Button\n")
			+ "tap ||\ntap Save game\ntap Back\ntap Main menu\ntap Yes\n" + string.Format(load, ""), prefs, French);

		string list = Host.Screen(output, 0);
		string name = Regex.Match(first, @"GameSave_(New_\d+)").Groups[1].Value;
		Assert.Contains("] 1 - " + name + "\n", list);
		Assert.Matches(@"Type\n.*\] Free play\n", list);
		Assert.Matches(@"Cash\n.*\] " + cash + "\n", list);
		for (int i = 0; i < 2; i++)
		{
			Assert.Contains("] 1 - " + name + "\n", Host.Screen(output, i * 2));
			Assert.DoesNotContain("2 - New_", Host.Screen(output, i * 2));
			// Field 0 is cash; the loaded game may have earned up to 20 more during its 300
			// frames.
			Assert.InRange(int.Parse(FreePlayTests.Hud(Host.Screen(output, i * 2 + 1))[0]), int.Parse(cash), int.Parse(cash) + 20);
		}
		// Each count is 2 because each load runs its where lines; positions print with dots even
		// under fr-FR, and only two structures were placed.
		Assert.Equal(2, Regex.Matches(output, @"1 - Energy is at \(0.5, 0.0, -0.5\)").Count);
		Assert.Equal(2, Regex.Matches(output, @"2 - Light is at \(-0.5, 0.0, 0.5\)").Count);
		Assert.Equal(2, Regex.Matches(output, "no active object is called 3 - Energy").Count);
		// saved again at once, the loaded game lists each living creature once, each one of the saved
		string[] creatures = Creatures(File.ReadAllText(prefs));
		Assert.NotEmpty(creatures);
		Assert.Equal(creatures.Distinct(), creatures);
		Assert.Subset(Creatures(saved).ToHashSet(), creatures.ToHashSet());

		// a saved Outpost loads with its goals, completes only once they hold, and is recorded as done
		prefs = FreePlayTests.Unlocked();
		Host.Run(MissionTests.Start("4 - Hold the outpost") + "tap (Tap to continue)\nframes 60\ntap ||\ntap Save game\n", prefs);
		output = Host.Run("tap GUI_LanguageFlag_A_EN_ON\ntap Load game\ntap Load\nframes 300\nscreen\ntap (Tap to continue)\nframes 30\nscreen\n"
			+ "tap x1\ntap x2\ntap x3\nframes 900\nscreen\ntap (Tap to continue)\nframes 1\n", prefs);
		// The first screen after loading shows the restored goals: 1000 to 1099 of 1500 cash
		// earned and no waves yet.
		Assert.Matches(@"Cash earned : 10\d\d/1500\\n\t Waves : 0/3", Host.Screen(output, 0));
		Assert.DoesNotContain("MISSION COMPLETE", Host.Screen(output, 1));
		MissionTests.MissionComplete(Host.Screen(output, 2));
		// The finished mission is recorded in the prefs file.
		Assert.Contains("Mission\t1,1,1,1,", File.ReadAllText(prefs));
	}
}
