/*
 * Sizes, resets and scales one unit's life bar from its short life values. Init derives the bar
 * size from the unit's meshes. Reset refills life and hides the bar, and Scale shrinks the bar's
 * width in proportion to the remaining life, showing it only while life is below maximum.
 */
using UnityEngine;
using SAMA;

public class SD_IA_Life 
{
	SD_IA									ia;
	public short							valueDefault;
	public short							valueMax;
	public short							valueCurrent;
	public GameObject						go;
	public Transform						tr;
	public float							size;
	
	
	// ----------------------------------------------
	// Init()
	// ----------------------------------------------
	public void Init(GameObject _go, SD_IA _ia)
	{
		ia									= _ia;
		go									= _go;
		go.name								= ia.go.name +"-LifeBar";
		tr									= go.transform;
		tr.parent							= ia.tr;
		tr.localPosition					= Vector3.zero;
		
		// Calcul shape size
		foreach (SAMA_MeshInfo meshInfo in ia.meshInfo) 
		{
			float tempSize					= 0F;
			if(meshInfo.mr)
				tempSize					= (meshInfo.mr.bounds.size.x + meshInfo.mr.bounds.size.z) /2F;
			else if(meshInfo.smr)
				tempSize					= (meshInfo.smr.sharedMesh.bounds.size.x + meshInfo.smr.sharedMesh.bounds.size.y) /2F;
			
			if(tempSize > size)
			{
				size						= tempSize;
			}
		}
		if(size == 0F)
		{
			Debug.LogWarning("Not able to query the Bounds");
		}
		else
		{
			// Caps the bar at 4 units so large models get no oversized bar.
			size							= Mathf.Clamp(size, 0F, 4F);
		}
		
		Reset();
	}
	
	
	// ----------------------------------------------
	// Reset()
	// ---------------------------------------------- 
	public void Reset()
	{
		valueCurrent						= valueMax;		
		// A structure's bar is zeroed in world space, while a mobile's bar follows the unit's
		// turns.
		if(ia.structure != null)
			tr.eulerAngles					= Vector3.zero;
		else
			tr.localEulerAngles				= Vector3.zero;
		tr.localScale						= new Vector3(size, size, size);
		go.SetActive(false);
	}
	
	
	// ----------------------------------------------
	// Scale()
	// ----------------------------------------------
	public void Scale()
	{
		if(valueCurrent == valueMax)
		{
			go.SetActive(false);
		}
		else
		{
			// Only the x scale shrinks: size 2 with life 5 of 10 gives width 1. Multiplying by 1F
			// avoids integer division, which would give 0.
			tr.localScale					= new Vector3(size * (valueCurrent/(valueMax*1F)), size, size);
			if(LifeBarManager.state) go.SetActive(true);
		}
	}
}
