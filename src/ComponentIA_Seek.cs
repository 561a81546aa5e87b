/*
 * Sends every trigger enter, exit and stay on this object to seek.Collide, naming the event as a
 * string so one method handles all three.
 */
using UnityEngine;

public class ComponentIA_Seek : MonoBehaviour
{
	public SD_IA_Seek seek;
	void OnTriggerEnter(Collider collider){seek.Collide(collider, "OnTriggerEnter");}
	void OnTriggerExit(Collider collider){seek.Collide(collider, "OnTriggerExit");}
	void OnTriggerStay(Collider collider){seek.Collide(collider, "OnTriggerStay");}
}
