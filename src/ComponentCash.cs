/*
 * Forwards Unity's per-frame Update to the static Cash.Update.
 */
using UnityEngine;

public class ComponentCash : MonoBehaviour {
	void Update () {
		Cash.Update();
	}
}
