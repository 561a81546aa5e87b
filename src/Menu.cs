/*
 * Entry points for menu changes. MainInit clears the menu flags before showing the main menu and
 * its music. PauseInit stops time with timeScale 0, and PauseEnd restores Game.gameSpeed rather
 * than 1 and tells the tutorial the pause has ended.
 */
using UnityEngine;

public class Menu : MonoBehaviour 
{
	public static void MainInit()
	{
		AppRun.ResetMenu();
		
		GUI_MainMenu.Init(Game.setName);
		
		Bgm.MainMenu();
	}
	
	public static void AboutInit()
	{
		GUI_About.Init();
	}
	public static void AboutEnd()
	{
	}
	
	public static void JukeBoxInit()
	{
		GUI_JukeBox.active = true;
		Time.timeScale = 0;
	}
	
	public static void JukeBoxEnd()
	{
	}

	
	public static void PauseInit()
	{
		AppRun.isGamePaused = true;
		Time.timeScale = 0;
	}
	
	public static void PauseEnd()
	{
		Time.timeScale = Game.gameSpeed;
		AppRun.isGamePaused = false;
		
		Mission_TutoIntro.pauseMenuEnd = true;
	}
}
