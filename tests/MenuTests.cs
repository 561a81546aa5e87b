using Xunit;

public class MenuTests
{
	[Fact]
	public void StartShowsLanguagesThenMainMenuThenMissions()
	{
		string output = Host.Run("screen\ntap GUI_LanguageFlag_A_EN_ON\nscreen\ntap Missions\nscreen\n");
		Assert.Contains("] GUI_LanguageFlag_A_FR_OFF", Host.Screen(output, 0));
		string menu = Host.Screen(output, 1);
		foreach (string button in new[] { "Missions", "Load game", "Options", "Statistics" }) Assert.Contains("] " + button + "\n", menu);
		Assert.DoesNotContain("Free play", menu);
		string missions = Host.Screen(output, 2);
		Assert.Contains("Label [75 123 362 75] 1 - Camera basics", missions);
		Assert.Contains("Button [75 198 362 75] 2 - First defence", missions);
		Assert.Contains("3 - ??? (faded)", missions);
	}
}
