/*
 * Start loads the shadow prefab from Resources without instantiating it; State shows or hides the
 * shadow object of each active ally and enemy, skipping null lists and missing shadows.
 */
using UnityEngine;

public class ShadowManager : MonoBehaviour
{
	public static GameObject go;
	
	public static void Start()
	{
		go = Resources.Load("Misc/OBJ_Shadow_A") as GameObject;
	}
	
	public static void State(bool state)
	{
		if(Allies.all != null)
		{
			foreach(SD_IA ally in Allies.all)
			{
				if(ally.go.activeSelf)
				if(ally.goShadow) ally.goShadow.SetActive(state);
			}
		}
		
		if(Enemies.all != null)
		{
			foreach(SD_IA enemy in Enemies.all)
			{
				if(enemy.go.activeSelf)
				if(enemy.goShadow) enemy.goShadow.SetActive(state);
			}
		}
	}
}
