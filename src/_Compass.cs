/*
 * Loads the compass once per set name, parents it under the shared stock object and keeps it
 * hidden until State shows it. Its four letter children look at the camera, and its main child
 * looks at a new empty object at the origin.
 */
using UnityEngine;
using System.Collections.Generic;
public class _Compass : MonoBehaviour
{
	static GameObject go;
	public static Transform tr;
	static string resourceRoot = "Assets/Interface/";
	static List<GameObject> goLs;
	public static bool isActive;
	static string currentSetName;
	
	public static void Init(string setName){
		if(setName != currentSetName){
			currentSetName = setName;
			// On a set change, the old compass and its origin target are destroyed before the new
			// ones are made.
			if(go){ DestroyImmediate(go); DestroyImmediate(GameObject.Find("compass-0,0,0")); }
			
			go = Instantiate(Resources.Load(resourceRoot+setName+"/Compass")) as GameObject;
			go.name = "Compass";
			tr = go.transform;
			tr.parent = ObjectList.goOtherStock.transform;
			
			string[] childNameLs = new string[]{"N","S","E","W","Main"};
			goLs = new List<GameObject>();
			foreach(string childName in childNameLs){
				goLs.Add(GameObject.Find("OBJ_Compass_A_"+childName));
			}
			
			int i = 0;
			// The first four list entries are N, S, E and W, in childNameLs order.
			for(i=0;i<4;i++){
				goLs[i].AddComponent<Component_LookAt>();
				goLs[i].SendMessage("Init",CameraCore.goCamera);
			}
			goLs[4].AddComponent<Component_LookAt>();
			goLs[4].SendMessage("Init",new GameObject("compass-0,0,0"));
			
			go.SetActive(false);
		}
	}
	
	public static void State(bool state){
		isActive = state;
		go.SetActive(state);
	}
}
