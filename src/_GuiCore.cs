using UnityEngine;

public class _GuiCore : MonoBehaviour
{
	public static Vector2 screenSize;
	public static float coefSize = 1;
	
	public static bool isIpadRatio;
	public static bool isIphoneRatio;
	public static bool isIphone5Ratio;
	
	// The screen the GUI pixel sizes are written for (a 4:3 tablet).
	static Vector2 reference = new Vector2(2048, 1536);
	
	// ----------------------------------------------
	// Ratio() : GUI scale and screen shape from the screen size
	// ----------------------------------------------
	public static void Ratio()
	{
		coefSize = Mathf.Min(screenSize.x / reference.x, screenSize.y / reference.y);
		
		float ratio = Mathf.Max(screenSize.x, screenSize.y) / Mathf.Min(screenSize.x, screenSize.y);
		isIpadRatio = Mathf.Abs(ratio - 4f / 3f) < 0.05f;
		isIphoneRatio = Mathf.Abs(ratio - 3f / 2f) < 0.05f;
		isIphone5Ratio = Mathf.Abs(ratio - 16f / 9f) < 0.05f;
	}
}
