/*
 * Relays each Update to its rocket tower, which SD_IA_TowerRocket.Init assigns when it adds this
 * component.
 */
using UnityEngine;

public class ComponentTower_Rocket : MonoBehaviour
{
	public SD_IA_TowerRocket tower;
	void Update () {
		tower.Update();
	}
}
