/*
 * Shows a wave warning banner below the speed button, so GUI_InGame.Start must run before Start
 * here.
 */
using UnityEngine;

public class GUI_Wave : MonoBehaviour
{
	static string label_WaveInfo = string.Empty;

	static byte infoDelay = 5;
	static float infoStart;
	static bool showInfo;

	static Rect rect_BGC;
	static Rect rect_Label;


	public static void Start()
	{
		rect_BGC = new Rect(0, GUI_InGame.rect_ButtonSpeed.y + GUI_InGame.rect_ButtonSpeed.height, _GuiCore.screenSize.x, _GuiCore.coefSize * 100);
		rect_Label = rect_BGC;
	}

	public static void OnGUI()
	{
		if (showInfo)
		{
			// POPUP INFO
			Alert(label_WaveInfo + string.Empty);
			
			// The label slides in by 30 per call until it is clamped at x 0, holds until infoDelay
			// seconds after InfoInit, then slides out to the right and hides once it passes the
			// screen width. Starting from -1920, it takes 64 calls to arrive.
			if (Time.time > infoStart + infoDelay)
			{
				rect_Label.x += 30;
				if (rect_Label.x > _GuiCore.screenSize.x)
				{
					showInfo = false;
				}
			}
			else
			{
				if (rect_Label.x >= 0)
				{
					rect_Label.x = 0;
				}
				else
				{
					rect_Label.x += 30;
				}
			}
		}
	}
	
	public static void InfoInit(string keyDirection, int count)
	{
		rect_Label.x = -_GuiCore.screenSize.x;
		label_WaveInfo = LanguageManager.NewWaveComing(keyDirection, count);
		infoStart = Time.time;
		showInfo = true;
	}
	
	public static void Alert(string message)
	{
		GUI.color = new Color(0, 0, 0, 0.5f);
		// The half-transparent strip stays fixed while only the label moves.
		GUI.DrawTexture(rect_BGC, _GUI.texRgbBlack);
		GUI.color = Color.white;
		
		GUI.Label(rect_Label, message, _GUISkin.main.FindStyle("WaveInfo"));
	}

	public static void Reset()
	{
		showInfo = false;
	}
}
