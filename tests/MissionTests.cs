// Each test plays one mission through the host, from the language screen to "Mission complete",
// on the default phone (1024x768, coefSize 0.5, seed 1). A structure dragged from the bottom bar
// lands on the tile 100 px above the finger, so every drop aims 100 px below its tile.
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

public class MissionTests
{
	const string Faster = "tap x1\ntap x2\ntap x3\n";	// the speed button: x1 -> x4

	public static string Start(string mission) { return "tap GUI_LanguageFlag_A_EN_ON\nscreen\ntap Missions\ntap " + mission + "\ntap Start\nframes 300\n"; }

	public static void MissionComplete(string screen) { Assert.Contains("-------------    MISSION COMPLETE    -------------", screen); }

	static void Selectable(string menu, string row) { Assert.Matches(@"(Button|Label) \[[^\]]+\] " + Regex.Escape(row) + "\n", menu); }

	[Fact]
	public void TutoIntroTeachesTheCameraAndSpeed()
	{
		string prefs = Host.NewPrefs();
		string output = Host.Run(Start("1 - Camera basics") +
			"tap (Tap to continue)\n" +
			"drag 300 400 700 400\nframes 1\nscreen\n" +				// pan
			"drag 300 400 700 400\nframes 1\nscreen\n" +
			"drag2 300 400 700 400\ndrag2 300 400 700 400\nframes 1\nscreen\n" +	// orbit
			"pinch 500 400 100 400\npinch 500 400 400 100\npinch 500 400 100 400\npinch 500 400 400 100\nframes 1\nscreen\n" +	// zoom
			"tap (Tap to continue)\n" + Faster + "frames 60\nscreen\n" +
			"tap (Tap to continue)\nframes 1\nscreen\n" +
			"tap (Tap to continue)\nframes 1\nscreen\ntap 2 - First defence\nscreen\n", prefs);
		Assert.Contains("Explore the map >> 200/400", Host.Screen(output, 1));
		Assert.Contains("Look around >> 0/400", Host.Screen(output, 2));
		Assert.Contains("Try the zoom >> 0/300", Host.Screen(output, 3));
		Assert.Contains("Great, you have mastered the camera!", Host.Screen(output, 4));
		Assert.Contains("Perfect!", Host.Screen(output, 5));
		MissionComplete(Host.Screen(output, 6));
		string menu = Host.Screen(output, 7);
		Assert.Contains("] Missions\n", menu);
		Selectable(menu, "2 - First defence");
		Assert.Contains("3 - ??? (faded)", menu);
		Assert.Contains("Starting cash : 600", Host.Screen(output, 8));
		Assert.Contains("Mission\t1,0,0,0,", File.ReadAllText(prefs));
	}

	[Fact]
	public void TutoBasicBuildsABaseAndHoldsTwoWaves()
	{
		string prefs = Host.NewPrefs();
		File.WriteAllText(prefs, "s\tMission\t1,0,0,0,\n");	// as TutoIntroTeachesTheCameraAndSpeed leaves it
		string output = Host.Run(Start("2 - First defence") +
			"tap (Tap to continue)\nframes 1\nscreen\n" +
			"tap GUI_Set_A_MenuStats_Button\nframes 30\ntap (Tap to continue)\nframes 1\ntap (Tap to continue)\nframes 60\nscreen\n" +
			// extractors on the four marked cash spots, tiles 14-20 15-20 14-19 15-19
			"drag GUI_Set_A_Extractor_Default 472 627\ndrag GUI_Set_A_Extractor_Default 552 627\n" +
			"drag GUI_Set_A_Extractor_Default 468 703\ndrag GUI_Set_A_Extractor_Default 556 703\nframes 60\nscreen\n" +
			// a rifle tower on tile 13-20; the first creature comes
			"drag GUI_Set_A_Sentry_Default 472 627\nframes 100\n" + Faster + "frames 100\nscreen\n" +
			"tap (Tap to continue)\nframes 1\nscreen\ntap (Tap to continue)\nframes 60\n" +
			// save up for 8 energy generators and a rocket tower
			Faster + "frames 950\nscreen\n" +
			"drag GUI_Set_A_Energy_Default 391 627\ndrag GUI_Set_A_Energy_Default 472 627\ndrag GUI_Set_A_Energy_Default 552 627\n" +
			"drag GUI_Set_A_Energy_Default 633 627\ndrag GUI_Set_A_Energy_Default 714 627\n" +		// tiles 18..22-17, marked
			"drag GUI_Set_A_Energy_Default 556 703\ndrag GUI_Set_A_Energy_Default 645 703\n" +	// 20..21-16; the eighth stands at 22-22
			"frames 5\nscreen\ntap (Tap to continue)\nframes 60\nscreen\n" +
			// the marked tile 14-18 shows at y 694: pan it up, then drop the rocket tower; 50 creatures come
			"drag 600 400 600 300\ndrag GUI_Set_A_Launcher_Default 556 703\nframes 400\nscreen\n" +
			"tap (Tap to continue)\nframes 1\nscreen\n", prefs);
		Assert.Contains("to open the information panel", Host.Screen(output, 1));
		Assert.Contains("Drag cash extractors onto the white spots : 0/4", Host.Screen(output, 2));
		Assert.Contains("drop a rifle tower on the white spot : 0/1", Host.Screen(output, 3));
		Assert.Contains("Well done, the creature is gone!", Host.Screen(output, 4));
		Assert.Contains("Your energy is running out... >> 6/5", Host.Screen(output, 5));
		Assert.Contains("Build energy generators : 1/8", Host.Screen(output, 6));
		Assert.Contains("Much better! Energy >> 6/40", Host.Screen(output, 7));
		Assert.Contains("Drop one on the white spot : 0/1", Host.Screen(output, 8));
		MissionComplete(Host.Screen(output, 9));
		string menu = Host.Screen(output, 10);
		Assert.Contains("] Missions\n", menu);
		Selectable(menu, "3 - Upgrades");
		Assert.Contains("4 - ??? (faded)", menu);
		Assert.Contains("Mission\t1,1,0,0,", File.ReadAllText(prefs));	// what the next test starts from
	}

	[Fact]
	public void TutoAdvancedUpgradesThenFreePlayOpensAndStaysOpen()
	{
		string prefs = Host.NewPrefs();
		File.WriteAllText(prefs, "s\tMission\t1,1,0,0,\n");	// as TutoBasicBuildsABaseAndHoldsTwoWaves leaves it
		string output = Host.Run(Start("3 - Upgrades") +
			"tap (Tap to continue)\nframes 1\ntap (Tap to continue)\nframes 60\ntap GUI_Set_A_MenuStats_Button\nframes 30\n" +
			// two extractors on the cash spots 15-21 and 16-21 (three stand already)
			"drag GUI_Set_A_Extractor_Default 415 459\ndrag GUI_Set_A_Extractor_Default 480 459\nframes 1\nscreen\n" +
			"tap (Tap to continue)\nframes 60\ntap 8 - Energy\nframes 1\nscreen\n" +
			// energy 110 -> 125: the two level-1 generators to levels 3 and 2
			"tap OBJ_PopUpMenu_LvlUp\ntap OBJ_PopUpMenu_LvlUp\ntap 9 - Energy\ntap OBJ_PopUpMenu_LvlUp\nframes 60\nscreen\n" +
			// income 15 -> 21: the two new extractors to level 4
			"tap 21 - Extractor\ntap OBJ_PopUpMenu_LvlUp\ntap OBJ_PopUpMenu_LvlUp\ntap OBJ_PopUpMenu_LvlUp\n" +
			"tap 22 - Extractor\ntap OBJ_PopUpMenu_LvlUp\ntap OBJ_PopUpMenu_LvlUp\ntap OBJ_PopUpMenu_LvlUp\nframes 1\nscreen\n" +
			// the two level-3 rifle towers to level 4; then 100 creatures come
			"tap (Tap to continue)\nframes 90\nscreen\n" +
			"tap 18 - Sentry\ntap OBJ_PopUpMenu_LvlUp\ntap 19 - Sentry\ntap OBJ_PopUpMenu_LvlUp\nframes 60\n" + Faster + "frames 250\nscreen\n" +
			"tap (Tap to continue)\nframes 1\ntap Back\nframes 1\nscreen\n", prefs, "--seed", "22");	// a seed where a tower's seek trigger has to fire again after its collider was off
		Assert.DoesNotContain("Free play", Host.Screen(output, 0));
		Assert.Contains("Your energy is running out! >> 90/110", Host.Screen(output, 1));
		Assert.Contains("Energy available : 110/125", Host.Screen(output, 2));
		Assert.Contains("Income : 15/21", Host.Screen(output, 3));
		Assert.Contains("Great, your income is much higher now!", Host.Screen(output, 4));
		Assert.Contains("Rifle towers at level 4 : 8/10", Host.Screen(output, 5));
		MissionComplete(Host.Screen(output, 6));
		Host.Rect(Host.Screen(output, 7), "Free play");
		// and after a restart with the same PlayerPrefs file
		Host.Rect(Host.Screen(Host.Run("tap GUI_LanguageFlag_A_EN_ON\nscreen\n", prefs)), "Free play");
	}

	[Fact]
	public void OutpostListsItsGoalsAndCompletes()
	{
		string prefs = Host.NewPrefs();
		File.WriteAllText(prefs, "s\tMission\t1,1,1,0,\n");	// the three tutorials done
		string output = Host.Run(Start("4 - Hold the outpost") + "screen\n" +
			"tap (Tap to continue)\n" + Faster + "frames 900\nscreen\ntap (Tap to continue)\nframes 1\nscreen\n", prefs);
		Host.Rect(Host.Screen(output, 0), "Free play");
		string briefing = Host.Screen(output, 1);
		Assert.Contains("Earn 1500 cash and survive 3 waves.\\nGoals:\\n\\n\t Cash earned : 1000/1500\\n\t Waves : 0/3", briefing);
		Host.Rect(briefing, "(Tap to continue)");
		MissionComplete(Host.Screen(output, 2));
		string menu = Host.Screen(output, 3);
		Assert.Contains("] Missions\n", menu);
		Selectable(menu, "4 - Hold the outpost");
		Assert.Contains("Mission\t1,1,1,1,", File.ReadAllText(prefs));
	}
}
