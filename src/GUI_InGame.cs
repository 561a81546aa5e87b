/*
 * Draws the in-game HUD and decides, on each GUI pass, whether to show the pause menu, the jukebox
 * or the gameplay overlay, in that order of priority. Start must run first. It stacks three square
 * buttons of 160 scaled units down the right screen edge (pause, speed, jukebox) and seeds the
 * speed label from SpeedManager.Reset. On Ouya the pause button is not drawn, and the jukebox and
 * speed also answer to controller buttons. The stats and allies panels appear only once GUI_Allies
 * reports ready.
 */
using UnityEngine;

public class GUI_InGame : MonoBehaviour
{
	public static bool active;

	
	static Rect rect_ButtonPause;
				public static Rect rect_ButtonSpeed;
	static Rect rect_ButtonJukeBox;
	
	static string gameSpeedLabel;

	
	public static void Start()
	{
		float buttonWidth = _GuiCore.coefSize * 160f;
		
		// Each rect starts where the one above it ends, so a width of 160 gives y = 0, 160 and
		// 320.
		rect_ButtonPause = new Rect(_GuiCore.screenSize.x - buttonWidth, 0, buttonWidth, buttonWidth);
		rect_ButtonSpeed = new Rect(_GuiCore.screenSize.x - buttonWidth, rect_ButtonPause.y + rect_ButtonPause.height, buttonWidth, buttonWidth);
		rect_ButtonJukeBox = new Rect(_GuiCore.screenSize.x - buttonWidth, rect_ButtonSpeed.y + rect_ButtonSpeed.height, buttonWidth, buttonWidth);
		
		SpeedLabel(SpeedManager.Reset());
	}

	public static void Update()
	{
		if (GUI_Allies._isReady)
		{
			GUI_Allies.Update();
		}
	}

	public static void OnGUI()
	{
		if (AppRun.isGamePaused)
		{
			GUI_MenuPause.OnGUI();
			_GUI.Copyright();
		}
		else if (GUI_JukeBox.active)
		{
			GUI_JukeBox.OnGUI();
			_GUI.Copyright();
		}
		else
		{
			if (!ControllerCore.isOuya)
			{
				ButtonPause();
			}
			
			ButtonJukeBox();
			
			ButtonSpeed();
			
			GUI_Wave.OnGUI();

			if (GUI_Allies._isReady)
			{
				GUI_InGameStats.OnGUI();
				GUI_Allies.OnGUI();
			}
		}
	}



	static void ButtonJukeBox()
	{
		if (ControllerCore.isOuya)
		{
			if(OuyaExampleCommon.GetButton(8, OuyaExampleCommon.Player)) 
			{
				Menu.JukeBoxInit();
			}
		}
		else
		{
			if (GUI.Button(rect_ButtonJukeBox, string.Empty, _GUISkin.main.FindStyle("ButtonInGame")))
			{
				Menu.JukeBoxInit();
			}

			GUI.DrawTexture(rect_ButtonJukeBox, GUI_JukeBox.texButton, ScaleMode.StretchToFill);
		}
	}

	static void ButtonPause()
	{
		if (GUI.Button(rect_ButtonPause, "||", _GUISkin.main.FindStyle("ButtonInGame")))
		{
			Menu.PauseInit();
		}
	}

	static void ButtonSpeed()
	{		
		if (ControllerCore.isOuya)
		{
			if(OuyaExampleCommon.GetButton(4, OuyaExampleCommon.Player)) 
			{
				// Controller buttons 4 and 5 step the speed down and up, and the on-screen button
				// below is still drawn and clickable.
				SpeedLabel(SpeedManager.Increment(-1));
			}
			else if(OuyaExampleCommon.GetButton(5, OuyaExampleCommon.Player)) 
			{
				SpeedLabel(SpeedManager.Increment(1));
			}
		}

		if (GUI.Button(rect_ButtonSpeed, gameSpeedLabel, _GUISkin.main.FindStyle("ButtonInGame")))
		{
			SpeedLabel(SpeedManager.Increment(1));
		}
	}


	public static void SpeedLabel(float speed)
	{
		// Every '0' character is removed from the number text, so 2 shows as "x2" and 0.5 as
		// "x.5".
		gameSpeedLabel = "x" + speed.ToString().Replace("0", string.Empty);
	}
}
