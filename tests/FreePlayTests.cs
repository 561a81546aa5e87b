/*
 * Drives free play end to end through Host.Run and then checks the printed transcript. Unlocked
 * writes a prefs file that offers free play, Start goes from the language screen onto a free-play
 * map and opens the stats drawer, and Hud reads values from a screen listing by their fixed label
 * rectangles. Each test reads the n-th listing through Host.Screen, so the order of "screen"
 * commands in a script sets the indexes the asserts use.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class FreePlayTests
{
	// Free play is unlocked once the three tutorials are done.
	public static string Unlocked()
	{
		// NewPrefs only builds a unique temp path; the write below creates the file.
		string prefs = Host.NewPrefs();
		// This is the same Mission value that MissionTests reads back once the third tutorial is
		// complete.
		File.WriteAllText(prefs, "s\tMission\t1,1,1,0,\n");
		return prefs;
	}

	/// <summary>
	/// The last tap opens the drawer that Hud reads. Without it every Hud entry is empty.
	/// </summary>
	public const string Start = "tap GUI_LanguageFlag_A_EN_ON\ntap Free play\nframes 300\ntap GUI_Set_A_MenuStats_Button\nframes 20\n";

	// The in-game stats drawer: cash, income, energy used/slot, creatures on the map, clock.
	public static string[] Hud(string screen)
	{
		// A row that is missing gives an empty string and does not throw.
		return new[] { 578, 617, 655, 694, 732 }.Select(y => Regex.Match(screen, @"Label \[914 " + y + @" 100 22\] (\S+)").Groups[1].Value).ToArray();
	}
	/// <summary>
	/// Throws FormatException when the drawer is not shown, because the cash entry is then empty.
	/// </summary>
	static int Cash(string screen) { return int.Parse(Hud(screen)[0]); }

	[Fact]
	public void FreePlayFromPlacementToGameOverAndStats()
	{
		// Eight screens, s[0] to s[7]: before building, after the generator, after the launcher,
		// after the level-up, after the sale, after the speed taps, after 6000 frames and on the
		// statistics page.
		string script = Start + "screen\n"
			+ "drag GUI_Set_A_Energy_Default 544 490\nscreen\n"
			+ "drag GUI_Set_A_Launcher_Default 480 461\nscreen\n"
			+ string.Concat(Enumerable.Repeat("where 2 - Launcher-Explosion\nframes 10\n", 30))
			+ "tap 1 - Energy\ntap OBJ_PopUpMenu_LvlUp\nscreen\n"
			+ "tap 300 250\ntap 2 - Launcher\ntap OBJ_PopUpMenu_Sell\nscreen\n"
			+ "tap x1\ntap x2\ntap x3\ntap x4\nscreen\ntap x.5\ntap x1\ntap x2\ntap x3\nframes 6000\nscreen\n"
			+ "tap Main Menu\ntap Statistics\nscreen\n";
		string output = Host.Run(script, Unlocked());
		string[] s = Enumerable.Range(0, 8).Select(i => Host.Screen(output, i)).ToArray();

		Assert.Equal("0/0", Hud(s[0])[2]);
		// Cash checks use ranges because income keeps coming in between two screens.
		Assert.InRange(Cash(s[0]) - Cash(s[1]), 58, 60);
		Assert.Equal("0/5", Hud(s[1])[2]);
		Assert.InRange(Cash(s[1]) - Cash(s[2]), 248, 250);
		Assert.Equal("3/5", Hud(s[2])[2]);
		Assert.Contains("2 - Launcher-Explosion is at (", output);
		Assert.InRange(Cash(s[2]) - Cash(s[3]), 20, 30);
		Assert.Equal("3/10", Hud(s[3])[2]);
		Assert.Equal("0/10", Hud(s[4])[2]);
		// The order is reversed here because selling raises cash.
		Assert.InRange(Cash(s[4]) - Cash(s[3]), 166, 168);
		Assert.Contains("Button [944 80 80 80] x.5", s[5]);

		Assert.Contains("] Game Over ...", s[6]);
		// The count sits two lines below its heading, and the all-time page must show the same
		// number.
		string killed = Regex.Match(s[6], @"Creatures killed\n.*\n.*\] (\d+)").Groups[1].Value;
		Assert.True(int.Parse(killed) > 0);
		Assert.Contains("] All time", s[7]);
		Assert.Matches(@"Creatures killed\n.*\n.*\] " + killed + "\n", s[7]);
		Assert.Matches(@"Time played\n.*\n.*\] 0:0\d:\d\d\n", s[7]);
	}

	[Fact]
	public void NewMapIsLitRoundTheHQAndTakesExtractorsOnlyOnCashSpots()
	{
		// Drops land 100 px above the finger. So 602 420 hits the cash spot logged at 602 320, and
		// 672 400 misses it; only the second extractor raises income from 1 to 2.
		string script = Start + "drag GUI_Set_A_Energy_Default 544 490\nscreen\nwhere 21-21_Ground_CashSpot\n"
			+ "drag GUI_Set_A_Extractor_Default 672 400\nscreen\ndrag GUI_Set_A_Extractor_Default 602 420\nscreen\n"
			+ "drag GUI_Set_A_Light_Default 960 461\nscreen\ndrag GUI_Set_A_Light_Default 736 461\nscreen\n";
		string output = Host.Run(script, Unlocked());
		string[][] hud = Enumerable.Range(0, 5).Select(i => Hud(Host.Screen(output, i))).ToArray();
		Assert.Contains("21-21_Ground_CashSpot is at 602 320", output);
		Assert.Equal(new[] { "1", "1", "2", "2", "2" }, hud.Select(h => h[1]));
		Assert.Equal(new[] { "0/5", "0/5", "1/5", "1/5", "1/5" }, hud.Select(h => h[2]));
		// The first light leaves cash flat or a little higher, so nothing was bought. The second
		// one costs 37 to 40.
		Assert.InRange(Cash(Host.Screen(output, 3)) - Cash(Host.Screen(output, 2)), 0, 3);
		Assert.InRange(Cash(Host.Screen(output, 3)) - Cash(Host.Screen(output, 4)), 37, 40);
	}

	[Fact]
	public void StartHasNothingMissingEveryMapLoadsAndWeatherStartsInPlay()
	{
		string[] missions = { "1 - Camera basics", "2 - First defence", "3 - Upgrades", "4 - Hold the outpost" };
		string[] tiles = { "20-20_Ground", "14-20_Ground_CashSpot", "15-21_Ground_CashSpot", "23-20_Ground_CashSpot" };
		string script = "tap GUI_LanguageFlag_A_EN_ON\nscreen\n" + string.Concat(missions.Select((m, i) =>
			"tap Missions\ntap " + m + "\ntap Start\nframes 300\nwhere " + tiles[i] + "\ntap ||\ntap Main menu\ntap Yes\n"))
			+ "tap Free play\nframes 300\ntap x1\ntap x2\ntap x3\nframes 2500\n";
		// Mission 1 looks up the HQ in place of its tile, so the loop below checks only the other
		// three tiles by name.
		string output = Host.Run(script.Replace("where 20-20_Ground", "where 0 - HQ"), Unlocked());
		// Only start-up output, before the first mission opens, must be free of warnings.
		Assert.DoesNotContain("WARNING", output.Substring(0, output.IndexOf("> tap Missions")));
		Assert.Contains("] Missions\n", Host.Screen(output));
		Assert.Contains("0 - HQ is at (0.5, 0.0, 0.5)", output);
		foreach (string tile in tiles.Skip(1)) Assert.Matches(tile + @" is at \(", output);
		Assert.Contains("Flurry event: Mission_Outpost\n", output);
		Assert.Matches(@"Weather >> \w+ >> end @", output);
	}
}
