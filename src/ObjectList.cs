/*
 * Finds the fixed scene objects by name and builds a hierarchy of empty containers under a new
 * root named _Assets, for other code to parent its objects under. Start must run before anything
 * that uses trScript or the containers; AppStart calls it right after AppRun.Start. Only the GUI
 * container gets an AudioSource.
 */
using UnityEngine;

public class ObjectList : MonoBehaviour 
{
	
	// From the main scene
	public static GameObject 	goAppStart;
	public static Transform 	trScript;
	public static GameObject 	goSubMenuAssets;
	
	// new from script/ controler
	public static GameObject goAssetsRoot;
	public static GameObject goSourceStock;
	
	public static GameObject goGUIStock;
	
	public static GameObject goAlliesStock;
	public static GameObject goEnemiesStock;
	public static GameObject goLevelStock;
	public static GameObject goFxStock;

	public static GameObject goSoundStock;

	public static GameObject goOtherStock;
	//


	// Use this for initialization
	public static void Start () 
	{
		// Find returns null when these objects are missing from the scene, and the lines after it
		// would then throw.
		goAppStart = GameObject.Find ("Script_AppStart");
		trScript = GameObject.Find ("_Scripts").transform;
		goSubMenuAssets = GameObject.Find ("Script_TouchSelection_Asset");
		// SendMessage needs a component on that object with a State method; otherwise Unity logs
		// an error.
		goSubMenuAssets.SendMessage("State", false);
		
		// Create stock
		goAssetsRoot = new GameObject("_Assets");
		
		goSourceStock = NewGameObject("__Source", goAssetsRoot);
		
		goGUIStock = NewGameObject("_GUI", goAssetsRoot);
		goGUIStock.AddComponent<AudioSource>();
		
		goAlliesStock = NewGameObject("_Allies", goAssetsRoot);
		goEnemiesStock = NewGameObject("_Enemies", goAssetsRoot);

		goLevelStock = NewGameObject("_Level", goAssetsRoot);
		
		goFxStock = NewGameObject("_FX", goAssetsRoot);
		
		goSoundStock = NewGameObject("_Sound", goAssetsRoot);
		
		goOtherStock = NewGameObject("_Other", goAssetsRoot);
		
	}
	
	/// <summary>
	/// Creates a named empty object and parents it to goParent, which must not be null.
	/// </summary>
	static GameObject NewGameObject(string name, GameObject goParent)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = goParent.transform;
		return go;
	}
	

}
