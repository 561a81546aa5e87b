/*
 * Checks menus, options, screen fit, languages and outside calls through separate Host.Run
 * processes. Each test asserts on numbered screen listings and on lines printed to the log.
 * Options persist through a shared prefs file that the second run in a test reads back. Screen fit
 * is checked by parsing every "[x y w h]" rectangle in a listing.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class MenuTests
{
	[Fact]
	public void StartShowsLanguagesThenMainMenuThenMissions()
	{
		// Without a prefs file, Run makes a new one, so no mission is done yet.
		string output = Host.Run("screen\ntap GUI_LanguageFlag_A_EN_ON\nscreen\ntap Missions\nscreen\n");
		Assert.Contains("] GUI_LanguageFlag_A_FR_OFF", Host.Screen(output, 0));
		string menu = Host.Screen(output, 1);
		foreach (string button in new[] { "Missions", "Load game", "Options", "Statistics" }) Assert.Contains("] " + button + "\n", menu);
		// Free play stays hidden until the tutorials are done.
		Assert.DoesNotContain("Free play", menu);
		string missions = Host.Screen(output, 2);
		Assert.Contains("Label [75 123 362 75] 1 - Camera basics", missions);
		Assert.Contains("Button [75 198 362 75] 2 - ??? (faded)", missions);	// until the first is done
		Assert.Contains("3 - ??? (faded)", missions);
	}

	[Fact]
	public void OptionsAreKeptAfterARestartAndApplyInGame()
	{
		// The same prefs file is passed to both runs, so the second run sees the options saved by
		// the first.
		string prefs = FreePlayTests.Unlocked();
		// The two coordinate taps change options; the asserts show their effect as a faded grid
		// option and 94% music. Switching to the French flag then shows that the same settings
		// carry over with translated labels.
		string first = Host.Run("tap GUI_LanguageFlag_A_EN_ON\ntap Options\ntap 374 203\ntap 919 203\nscreen\ntap GUI_LanguageFlag_A_FR_OFF\nscreen\n", prefs);
		Assert.Contains("] Show the placement grid (faded)\n", Host.Screen(first, 0));
		Assert.Contains("] Music volume : 94%\n", Host.Screen(first, 0));
		Assert.Contains("] Afficher la grille de placement (faded)\n", Host.Screen(first, 1));
		Assert.Contains("] Retour\n", Host.Screen(first, 1));

		// The "where" line prints the grid object's state, and Grid:off shows the saved option in
		// play.
		string second = Host.Run("tap GUI_LanguageFlag_A_EN_ON\ntap Options\nscreen\ntap Back\ntap Free play\nframes 300\ndrag GUI_Set_A_Energy_Default 544 490\nwhere Script_Grid\n", prefs);
		Assert.Contains("] Show the placement grid (faded)\n", Host.Screen(second));
		Assert.Contains("] Music volume : 94%\n", Host.Screen(second));
		Assert.Contains("Script_Grid is at (0.0, 0.0, 0.0) Grid:off", second);
	}

	[Theory]
	[InlineData("1024x768")]
	[InlineData("1280x720")]
	public void LanguageScreenAndMainMenuFitTheScreen(string size)
	{
		// Screens 0, 1 and 2 are the language screen, the menu right after the tap, and the menu
		// 300 frames later.
		string output = Host.Run("screen\ntap GUI_LanguageFlag_A_EN_ON\nscreen\nframes 300\nscreen\n", null, "--size", size);
		int w = int.Parse(size.Split('x')[0]), h = int.Parse(size.Split('x')[1]);
		Assert.True(Host.Rect(Host.Screen(output, 1), "Missions")[0] > Host.Rect(Host.Screen(output, 2), "Missions")[0]);	// the buttons slide in
		foreach (string screen in new[] { Host.Screen(output, 0), Host.Screen(output, 2) })
		{
			// Only the language screen and the settled menu are checked. The menu while it is
			// sliding may be off screen.
			MatchCollection rects = Regex.Matches(screen, @"\[(\S+) (\S+) (\S+) (\S+)\]");
			Assert.True(rects.Count > 10);
			foreach (Match r in rects)
			{
				float[] v = Enumerable.Range(1, 4).Select(i => float.Parse(r.Groups[i].Value)).ToArray();
				// A rectangle fits when x and y are not negative and x+w and y+h stay within the
				// size. For example, 900+100 fits a width of 1024.
				Assert.True(v[0] >= 0 && v[1] >= 0 && v[0] + v[2] <= w && v[1] + v[3] <= h, r.Value + " is off a " + size + " screen");
			}
		}
	}

	[Fact]
	public void AboutScrollsToItsLinksAndOpensThemAndTheMailAndStatsShowHoursMinutesSeconds()
	{
		string prefs = Host.NewPrefs();
		// 3725.5 seconds is 1 h 2 min 5.5 s, which the stats page shows as 1:02:05, dropping the
		// fraction.
		File.WriteAllText(prefs, "s\tPlayerName\tAnn\nf\tAnn_Set_A_Time\t3725.5\n");	// a player's own name is kept
		string output = Host.Run("tap GUI_LanguageFlag_A_EN_ON\ntap GUI_Set_A_Social_A_About\nscreen\ndrag 250 600 250 200\nscreen\n"
			+ "tap studio.example\ntap GUI_About_Email\ntap Back\ntap Statistics\nscreen\n", prefs);
		// The link is below the fold until the upward drag scrolls it in.
		Assert.DoesNotContain("] studio.example", Host.Screen(output, 0));
		Assert.Contains("] studio.example", Host.Screen(output, 1));
		Assert.Contains("] Mary Major", Host.Screen(output, 1));
		Assert.Contains("OpenURL: https://studio.example\n", output);
		Assert.Contains("OpenURL: mailto:contact@studio.example?subject=%5Bjdoe%20-%20Shiro%20-%20EN%5D&body=\n", output);
		Assert.Matches(@"Time played\n.*\n.*\] 1:02:05\n", Host.Screen(output, 2));
	}

	[Fact]
	public void EachLanguageShowsItsTextsAndTheJukeBoxPlaysTheTrackTapped()
	{
		string[] flags = { "FR", "CH", "RU", "SP", "AR", "EN" };
		// Screen 0 is the missions menu in Arabic. Screens 1 to 6 follow each flag tap in turn,
		// and EN comes last so grid[5] is English. Screen 7 is the free-play map, and screen 8 is
		// the jukebox after a track is tapped.
		string script = "tap GUI_LanguageFlag_A_AR_OFF\nframes 300\ntap 874 405\nscreen\ntap 768 720\nframes 300\ntap 874 600\n" + string.Concat(flags.Select(f => "tap GUI_LanguageFlag_A_" + f + "_OFF\nscreen\n"))
			+ "tap Back\ntap Free play\nframes 300\nscreen\ntap GUI_Set_A_JukeBoxButton_A\ntap 3. Long Night\nscreen\n";
		string output = Host.Run(script, FreePlayTests.Unlocked());
		Assert.Matches("Label \\[128 20 768 75\\] [\uFE70-\uFEFF ]+\n[\\s\\S]*\\] 1 - [\uFE70-\uFEFF ]+\n", Host.Screen(output, 0));	// Arabic missions menu
		// The grid option label at its fixed rectangle; six distinct texts show that each language
		// has its own.
		string[] grid = Enumerable.Range(1, 6).Select(i => Regex.Match(Host.Screen(output, i), @"Label \[60 183 242 50\] (.+)\n").Groups[1].Value).ToArray();
		Assert.Equal(6, grid.Distinct().Count());
		Assert.Equal("Show the placement grid", grid[5]);
		string game = Host.Screen(output, 7);
		foreach (string unit in new[] { "Light", "Extractor", "Energy", "Sentry", "Launcher" }) Assert.Contains("GUI_Set_A_" + unit + "_", game);
		Assert.Matches(@"TITLE :\n.*\] Long Night\n", Host.Screen(output, 8));
		Assert.Contains("] 1. First Light\n", Host.Screen(output, 8));
	}

	[Fact]
	public void OutsideServicesAnswerAndTheOuyaControllerDrivesTheGame()
	{
		string phone = Host.Run("tap GUI_LanguageFlag_A_EN_ON\ntap GUI_Set_A_Social_A_Facebook\ntap Free play\nframes 300\n", FreePlayTests.Unlocked());
		Assert.Contains("FB.Init: ready, not signed in\nFB.Init completed: Is user logged in? False", phone);
		Assert.Contains("FB.Feed(http://tinyurl.com/myq4kkn, studio.example - Shiro): error, not signed in\n", phone);
		Assert.Contains("Flurry event: FreePlay_Start\n", phone);

		// The "--ouya" option switches input to the controller. The axis is held for 5 frames and
		// then released, which moves one flag.
		string ouya = Host.Run("axis Joy1 Axis 5 1\nframes 5\naxis Joy1 Axis 5 0\nframes 1\nscreen\ntap GUI_LanguageFlag_A_EN_OFF\nscreen\ntap Free play\nframes 300\nbutton 5\nbutton 5\nscreen\nbutton 4\nbutton 8\nscreen\n", FreePlayTests.Unlocked(), "--ouya");
		Assert.Contains("] GUI_LanguageFlag_A_FR_ON\n", Host.Screen(ouya, 0));	// a held stick moves one flag on
		Assert.DoesNotContain("Facebook", Host.Screen(ouya, 1));
		Assert.Contains("] x3\n", Host.Screen(ouya, 2));
		// After the two button presses, the speed reads x3 and no pause button is shown.
		Assert.DoesNotContain("] ||\n", Host.Screen(ouya, 2));
		Assert.Contains("] 3. Long Night\n", Host.Screen(ouya, 3));
	}
}
