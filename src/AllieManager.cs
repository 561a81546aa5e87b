/*
 * Kills each ally whose state flag is true by applying 1000 damage with no source.
 */
using UnityEngine;

public class AllieManager : MonoBehaviour
{
	public static void DeathAll()
	{
		foreach(SD_IA ally in Allies.all)
		{
			if(ally.state) ally.SetDamage(1000, null);
		}
	}
}
