/*
 * Pools effect objects by kind. Init loads one template per kind from Resources under a folder
 * named for the set, and Request hands out an inactive pooled instance at a position, cloning the
 * first entry when every instance is busy. All pooled objects are parented under
 * ObjectList.goFxStock, so that object must exist before Init or Request creates anything.
 */
using UnityEngine;

public class EffectsManager : MonoBehaviour
{
	
	private static string resourceRoot = "Assets/FX/";
	private static string currentSetName;

	//lists
	private static System.Collections.Generic.List<SD_FX> dropStructure 	= new System.Collections.Generic.List<SD_FX>();
	private static System.Collections.Generic.List<SD_FX> explosion_A 		= new System.Collections.Generic.List<SD_FX>();
	private static System.Collections.Generic.List<SD_FX> explosion_A_Mega 	= new System.Collections.Generic.List<SD_FX>();
	private static System.Collections.Generic.List<SD_FX> blood_A 			= new System.Collections.Generic.List<SD_FX>();

	public static void Init(string setName)
	{
		// Calling Init again with the same set name does nothing, so existing pools survive; a new
		// name destroys each pool and rebuilds it from a fresh template.
		if(setName != currentSetName)
		{
			currentSetName = setName;
			string root = resourceRoot + setName + "/";
			
			CreateFirstGoFromList( dropStructure, 	"DropStructure_A", 		root + "FX_DropStructure_A");
			CreateFirstGoFromList( explosion_A, 	"Explosion_A", 			root + "FX_Explosion_A");
			CreateFirstGoFromList( explosion_A_Mega,"Explosion_A_Mega", 	root + "FX_Explosion_A_Mega");
			CreateFirstGoFromList( blood_A, 		"Blood_A", 				root + "FX_Blood_A");
		}
	}
			
	public static GameObject Request(string name, Vector3 pos)
	{
		// Only these four names are known; any other name logs a warning and returns null.
		if(		name == "DropStructure_A") 		return FindFX(dropStructure, pos);
		else if(name == "Explosion_A_Mega") 	return FindFX(explosion_A_Mega, pos);
		else if(name == "Explosion_A") 			return FindFX(explosion_A, pos);
		else if(name == "Blood_A") 				return FindFX(blood_A, pos);
		else{
			Debug.LogWarning("Requested FX can't be found >> " + name);
			return null;
		}
	}
	
	private static GameObject FindFX(System.Collections.Generic.List<SD_FX> fxLs, Vector3 pos)
	{
		foreach(SD_FX fx in fxLs)
		{
			if(!fx.active)
			{
				fx.Active(true, pos);
				return fx.go;
			}
		}

		// The clone is appended at index Count and passed Count+1, so with 3 busy entries it lands
		// at index 3 with 4, while the template was passed 0.
		int current = fxLs.Count;
		fxLs.Add( new SD_FX());
		fxLs[current].New( Object.Instantiate( fxLs[0].go) as GameObject, fxLs[0].baseName, current+1);
		fxLs[current].go.transform.parent = ObjectList.goFxStock.transform;
		
		fxLs[current].Active(true, pos);
		return fxLs[current].go;
	}
	
	private static void CreateFirstGoFromList(System.Collections.Generic.List<SD_FX> fxLs, string baseName, string source)
	{
		DeleteList(fxLs);
		fxLs.Clear();
		fxLs.Add( new SD_FX());
		fxLs[0].New( Object.Instantiate( Resources.Load(source)) as GameObject, baseName, 0);
		fxLs[0].go.transform.parent = ObjectList.goFxStock.transform;
	}
	
	
	//Utilies
	public static void Reset()
	{
		DeleteList(explosion_A);
		DeleteList(blood_A);

		explosion_A = new System.Collections.Generic.List<SD_FX>();
		blood_A = new System.Collections.Generic.List<SD_FX>();
		currentSetName = null;
	}
	
	public static void DeleteList(System.Collections.Generic.List<SD_FX> ls)
	{
		foreach(SD_FX fx in ls)
		{
			if(fx.go) Destroy(fx.go);
		}
	}
}
