/*
 * Shows or hides the life-bar object of each ally and enemy, skipping null lists and missing bars;
 * the static state flag is not changed here.
 */
using UnityEngine;

public class LifeBarManager : MonoBehaviour
{
	public static bool	state;
	public static void SetAll(bool state)
	{
		if(Allies.all != null)
		{
			foreach(SD_IA ally in Allies.all)
			{
				if(ally.life.go) ally.life.go.SetActive(state);
			}
		}
		
		if(Enemies.all != null)
		{
			foreach(SD_IA enemy in Enemies.all)
			{
				if(enemy.life.go) enemy.life.go.SetActive(state);
			}
		}
	}
}
