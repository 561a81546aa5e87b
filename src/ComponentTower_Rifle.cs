/*
 * Forwards Unity's per-frame Update to the rifle tower's own Update.
 */
using UnityEngine;

public class ComponentTower_Rifle : MonoBehaviour
{
	public SD_IA_TowerRifle rifle;
	void Update () {
		rifle.Update();
	}
}
