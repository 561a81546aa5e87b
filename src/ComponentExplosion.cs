/*
 * Turns trigger contacts of an explosion volume into damage on objects in the enemy layer, and
 * runs the explosion's own per-frame step through explosion.Do.
 */
using UnityEngine;

public class ComponentExplosion : MonoBehaviour
{
	public SD_IA ia;
	public SD_IA_Explosion explosion;
	void OnTriggerEnter(Collider collider){ColliderEvent(collider);}
	void OnTriggerStay (Collider collider) {ColliderEvent(collider);}
	void OnTriggerExit (Collider collider) {ColliderEvent(collider);}
	void Update () {explosion.Do();}
	void ColliderEvent(Collider collider){
		GameObject go = collider.gameObject;
		if(go.layer == LayerManager.enemy){
			// goTargets records every enemy already hit, so repeated enter, stay and exit events
			// for an object already listed add no further damage.
			if(!explosion.goTargets.Contains(go)){
				explosion.goTargets.Add(go);
				SD_IA iaTarget = IAManager.GetFromCollider(collider);
				// Damage uses the owner's attack power with this object as the source, and is
				// skipped when no owner ia is set.
				if(ia != null)iaTarget.SetDamage(ia.attackPower, gameObject);
			}
		}
	}
}
