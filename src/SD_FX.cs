/*
 * Wraps an effect GameObject. New renames it, makes sure a ComponentFX links back to this record,
 * caches its ParticleSystem and starts it inactive; Active then moves it and switches it on or
 * off.
 */
using UnityEngine;

public class SD_FX {
	public bool		active;
	public string	baseName;
	public string	name;
	
	public GameObject go;
	
	public ComponentFX	componentFX;
	public ParticleSystem particle;
	
	/// <summary>
	/// The index prefix keeps names distinct for a shared base name; index 3 with "Spark" gives "3
	/// - Spark". particle can be null if the object has no ParticleSystem.
	/// </summary>
	public void New ( GameObject _go, string _baseName, int index) {
		go			= _go;
		baseName	= _baseName;
		
		name		= index + " - " + baseName;
		
		go.name = name;
		
		componentFX = go.GetComponent<ComponentFX>();
		if(!componentFX){
			componentFX = go.AddComponent<ComponentFX>();
		}
		
		componentFX.fx = this;
		
		particle = go.GetComponent<ParticleSystem>();
		
		go.SetActive(false);
	}
	
	public void Active ( bool state, Vector3 pos ) {
		active	= state;
		
		go.transform.position = pos;
		
		go.SetActive(state);
	}
}
