/*
 * Shows the game-over screen. Init prepares the current game's stats and sets
 * AppRun.isScreenGameOver. OnGUI draws the shared menu, restarts the game when that call returns
 * true, and then draws the stats.
 */
using UnityEngine;

public class GUI_GameOver : MonoBehaviour {
	public static bool _isReady;
	private static Rect rectTitle;
	private static Rect rectName;
	private static Rect rectIcon;
	private static Rect rectLabel;
	
	private static string currentSetName;
	
	public static void Start(){
		_isReady = true;
	}
	
	public static void Init(string setName){
		if(setName != currentSetName){
			currentSetName = setName;
		}
		GUI_MenuStats.InitCurrentGame();
		AppRun.isScreenGameOver = true;
	}
	
	public static void OnGUI(){
		if(GUI_MenuCommon.OnGUI("Game Over ...", "Restart", "Main Menu")){			
			Game.Restart();
		}
		GUI_MenuStats.OnGUI();		
	}
}
