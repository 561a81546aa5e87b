/*
 * Hides a dead structure and its optional sub-object through State(false), and calls ia.Recovery
 * each frame while ia.state holds and life is below its maximum.
 */
using UnityEngine;

public class ComponentIA_Structure : MonoBehaviour {
	public SD_IA ia;
	public SD_IA_Structure structure;
	public GameObject goSub;
	void Update () {
		if(ia.isDead){
			State(false);
		}if(ia.state && ia.life.valueCurrent != ia.life.valueMax){
			ia.Recovery();
		}
	}
	void State(bool state){
		// goSub is activated before SendMessage so it is active when it receives State.
		if(goSub != null){goSub.SetActive(true); goSub.SendMessage("State", state);}
		gameObject.SetActive(state);
	}
}
