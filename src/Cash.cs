/*
 * Adds slot cash once at least one second of game duration has passed since the last payout; Init
 * resets the timer and enables the component.
 */
using UnityEngine;

public class Cash : MonoBehaviour
{
	// Property
	public static GameObject go;	
	public static ComponentCash component;

	public static int slot = 1;
	static float delay = 1f;
	
	static float lastUpdate;
	
	// Method
	public static void Start(){
		go = new GameObject("Script_Cash");
		go.transform.parent = ObjectList.trScript;
		component = go.AddComponent<ComponentCash>();
		component.enabled = false;
	}
	
	public static void Init(int _slot){
		lastUpdate = 0;
		slot = _slot;
		State(true);
	}

	public static void Update(){
		// One payout per call, so a 2.5 second gap pays slot once.
		if(Game.datas.duration - lastUpdate>=delay){
			Game.datas.cash += slot;
			lastUpdate = Game.datas.duration;
		}
	}
	
	public static void AddSlot(int coef){
		slot += 1*coef;
	}
	
	public static void State(bool state){
		component.enabled = state;
	}
}
