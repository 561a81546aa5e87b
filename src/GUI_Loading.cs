/*
 * Shows a full-screen splash with a "NowLoading" caption, tinted by an alpha that Init sets to 1
 * and CrossFade lowers.
 */
using UnityEngine;

public class GUI_Loading : MonoBehaviour
{
	public static bool _isReady;

	static Texture2D texLabel;
	static Texture2D texSplash;

	static Rect rectLabel;
	static Rect rectSplash;
	
	public static bool doCrossFade;
	static float alpha;

	
	public static void Start()
	{
		texLabel = Resources.Load("GUI/Set_A/GUI_Set_A_WindowGameInstruction_A") as Texture2D;
		texSplash = Resources.Load("GUI/Set_A/GUI_Set_A_GameNew_A") as Texture2D;
		
		rectLabel = new Rect(0, 0, _GuiCore.coefSize * 500, _GuiCore.coefSize * 100);
		rectLabel.x = (_GuiCore.screenSize.x - rectLabel.width) / 2;
		rectLabel.y = _GuiCore.screenSize.y - rectLabel.height * 2;
		
		rectSplash = new Rect(0, 0, _GuiCore.screenSize.x, _GuiCore.screenSize.y);

		_isReady = true;
	}
	
	public static void Init()
	{
		doCrossFade = false;
		alpha = 1;
	}
	
	public static void OnGUI()
	{
		// GUI.color applies to every later GUI draw, so all three elements fade together.
		GUI.color = new Color(1, 1, 1, alpha);
		GUI.DrawTexture(rectSplash, texSplash);
		GUI.DrawTexture(rectLabel, texLabel);
		GUI.Label(rectLabel, LanguageManager.misc["NowLoading"] + " ...", _GUISkin.main.FindStyle("InGameInstruction"));
	}
	
	public static void CrossFade()
	{
		// Alpha drops by 0.2 per second, so the fade from 1 takes about 5 seconds. Once alpha is
		// below zero, loading ends and the global GUI tint is restored to opaque white.
		alpha -= Time.deltaTime * 0.2f;
		
		if (alpha < 0)
		{
			AppRun.isLoading = false;
			GUI.color = Color.white;
		}
	}
}
