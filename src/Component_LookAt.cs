/*
 * Turns this object each frame toward trTarget's x and z at height zero; Init sets the target from
 * a GameObject.
 */
using UnityEngine;

public class Component_LookAt : MonoBehaviour
{
	public Transform trTarget;
	
	void Update () {
		transform.LookAt(new Vector3(trTarget.position.x, 0f, trTarget.position.z));
	}
	void Init(GameObject goTarget){
		trTarget = goTarget.transform;
	}
}
