/*
 * Keeps a reusable pool of effect objects for each effect type. Init loads one inactive template
 * per type, and Request reuses an inactive instance or clones the first one. DisableType returns
 * them all to the pool. Unload destroys everything and nulls the lists, so Init must run again
 * before the next Request.
 */
using UnityEngine;
using System.Collections.Generic;

public class _MissionAssets : MonoBehaviour {

	static List<GameObject> goFxSpotAwhite;
	static List<GameObject> goFxSpotAred;

	public _MissionAssets(){}

	public static void Init(){
		if(goFxSpotAwhite == null){
			goFxSpotAwhite = new List<GameObject>();
			goFxSpotAwhite.Add(LoadPrefab("FX/GamePlay/FX_GamePlay_Spot_Awhite", "FxSpotAwhite"));
		}
		
		if(goFxSpotAred == null){
			goFxSpotAred = new List<GameObject>();
			goFxSpotAred.Add(LoadPrefab("FX/GamePlay/FX_GamePlay_Spot_Ared", "FxSpotAred"));
		}
	}

	static GameObject LoadPrefab(string resource, string name){//Ajout d'un prefab a la liste/pool
		GameObject goA = Instantiate(Resources.Load(resource)) as GameObject;
		goA.name = name + "_0";
		goA.transform.parent = ObjectList.goFxStock.transform;
		goA.SetActive(false);

		return goA;
	}

	public static void Request(string type, Vector3 pos){//Demande d'un fx

		print (type);

		GameObject go = null;

		// Only these two type strings are handled; any other leaves go null, and the next line
		// throws.
		if(type == "Spot_Awhite")go = Get(goFxSpotAwhite, type);
		if(type == "Spot_Ared")go = Get(goFxSpotAred, type);

		go.transform.position = pos;
		go.SetActive(true);
	}

	static GameObject Get(List<GameObject> goLs, string name){//Retourne un módèle disponible
		foreach(GameObject go in goLs){
			if(!go.activeSelf) return go;
		}
		
		// When no free instance exists, the first entry is cloned and named by its index, so the
		// third object becomes "_2".
		goLs.Add(Instantiate(goLs[0]) as GameObject);
		goLs[goLs.Count-1].name = name + "_" + (goLs.Count-1);
		goLs[goLs.Count-1].transform.parent = ObjectList.goFxStock.transform;
		
		return goLs[goLs.Count-1];
	}

	public static void Unload(){//Déchargement des assets
		if(goFxSpotAwhite != null)goFxSpotAwhite = DestroyList(goFxSpotAwhite);
		if(goFxSpotAred != null)goFxSpotAred = DestroyList(goFxSpotAred);
	}

	static List<GameObject> DestroyList (List<GameObject> goLs){
		foreach (GameObject go in goLs) {
			DestroyImmediate(go);		
		}
		// Returning null lets Unload clear the field, which makes Init rebuild the pool.
		return null;
	}

	public static void DisableType(string type){

		if(type == "Spot_Awhite")DisableType(goFxSpotAwhite);
		if(type == "Spot_Ared")DisableType(goFxSpotAred);

	}

	static void DisableType(List<GameObject> goLs){
		foreach (GameObject go in goLs) {
			go.SetActive(false);		
		}
	}
}
