using UnityEngine;

public class _GUISkin : MonoBehaviour
{
	public static GUISkin main;
	public static GUISkin empty;
	public static GUISkin jukeBox;
	
	static string resourceRoot = "GUI/Skin/GUISkin_";
	
	public static void Start()
	{
		empty = Resources.Load(resourceRoot + "Empty") as GUISkin;
		Load();
	}
	
	// ----------------------------------------------
	// Load() : the skins that carry text, for the current language
	// ----------------------------------------------
	public static void Load()
	{
		main = LoadForLanguage("Main");
		jukeBox = LoadForLanguage("JukeBox");
	}
	
	// A language may ship its own skin (its font); otherwise the common one is used.
	static GUISkin LoadForLanguage(string name)
	{
		GUISkin skin = Resources.Load(resourceRoot + name + "_" + LanguageManager.current) as GUISkin;
		if(!skin) skin = Resources.Load(resourceRoot + name) as GUISkin;
		return skin;
	}
}
