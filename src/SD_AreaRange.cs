/*
 * Wraps a GameObject that Set attaches under a parent, raises 0.1 and scales horizontally, and
 * that State(false) parks under the source stock object.
 */
using UnityEngine;

public class SD_AreaRange {
	public GameObject go;
	public Transform tr;
	
	public void Start (GameObject _go) {
		go = _go;
		tr = go.transform;
		
		State(false);
	}
	
	public void Set (GameObject goParent, float scale) {
		tr.parent 			= goParent.transform;
		tr.localPosition 	= new Vector3(0, 0.1f, 0);
		tr.localScale 		= new Vector3(scale, 1, scale);
		
		State(true);
	}
	
	/// <summary>
	/// The Unity null checks make this harmless before Start.
	/// </summary>
	public void State (bool state) {
		if(!state && tr){
			tr.parent = ObjectList.goSourceStock.transform;
		}
		
		if(go){
			go.SetActive(state);
		}
	}
}
