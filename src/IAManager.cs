/*
 * Returns the unit data attached to a collider's object through its structure or mobile component,
 * or null when neither exists; the mobile one wins when both do.
 */
using UnityEngine;

public class IAManager : MonoBehaviour
{
	public static SD_IA GetFromCollider(Collider collider)
	{
		GameObject root = collider.gameObject;
		
		SD_IA ia = null;
		ComponentIA_Structure IAStructure = 	root.GetComponent<ComponentIA_Structure>();
		ComponentIA_Mobile IAMobile = 	root.GetComponent<ComponentIA_Mobile>();

		
		if(IAStructure != null)		ia = IAStructure.ia;
		if(IAMobile != null)		ia = IAMobile.ia;
		return ia;
	}
}
