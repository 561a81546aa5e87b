/*
 * Helpers for swapping the materials shown on a model. GetMeshInfos walks a GameObject and its
 * descendants, and for each object with a mesh or skinned-mesh renderer it records the renderer
 * and its current shared material. Callers can then tint each entry with SetMaterial and restore
 * it with SetMaterialDefault.
 */
using UnityEngine;
using System.Collections.Generic;

namespace SAMA
{
	public static class ModelStructure
	{
		public static class Info
		{
			// ----------------------------------------------
			// GetMeshInfos() : every mesh and skinned-mesh renderer of the hierarchy, with its material
			// ----------------------------------------------
			public static List<SAMA_MeshInfo> GetMeshInfos(GameObject go)
			{
				List<SAMA_MeshInfo> ls = new List<SAMA_MeshInfo>();
				Collect(go.transform, ls);
				return ls;
			}
			
			static void Collect(Transform tr, List<SAMA_MeshInfo> ls)
			{
				MeshRenderer mr = tr.GetComponent<MeshRenderer>();
				SkinnedMeshRenderer smr = tr.GetComponent<SkinnedMeshRenderer>();
				if(mr || smr)
				{
					// When both renderers sit on one object, the mesh renderer's material is the
					// one kept as the default.
					ls.Add(new SAMA_MeshInfo{ mr = mr, smr = smr, matDefault = mr ? mr.sharedMaterial : smr.sharedMaterial });
				}
				// The walk is depth-first with the root first, so the entries follow hierarchy
				// order.
				foreach(Transform child in tr) Collect(child, ls);
			}
		}
	}
	
	public static class Vector
	{
		public static class Distance
		{
			public static float FromSingle(GameObject from, GameObject to)
			{
				return Vector3.Distance(from.transform.position, to.transform.position);
			}
		}
	}
}

public class SAMA_MeshInfo
{
	public MeshRenderer mr;
	public SkinnedMeshRenderer smr;
	public Material matDefault;
	
	// ----------------------------------------------
	// SetMaterial() : shows the mesh with another material (placement tint)
	// ----------------------------------------------
	public void SetMaterial(Material mat)
	{
		// Both renderers are set when both exist.
		if(mr) mr.sharedMaterial = mat;
		if(smr) smr.sharedMaterial = mat;
	}
	
	// ----------------------------------------------
	// SetMaterialDefault() : gives the mesh its own material back
	// ----------------------------------------------
	public void SetMaterialDefault()
	{
		// Restores the material recorded by GetMeshInfos, not any change made since then.
		SetMaterial(matDefault);
	}
}
