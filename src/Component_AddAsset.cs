/*
 * Calls AddAsset.SetMaterial with false when a collider enters this trigger and with true when one
 * exits.
 */
using UnityEngine;

public class Component_AddAsset : MonoBehaviour
{
	void OnTriggerEnter(Collider collider){
		AddAsset.SetMaterial(false);
	}
	void OnTriggerExit(Collider collider){
		AddAsset.SetMaterial(true);
	}
}
