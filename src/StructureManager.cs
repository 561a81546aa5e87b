/*
 * A spot is open only if DarkArea reports it lit and then, for type 2, MapCash has a free cash
 * spot, or otherwise MapManager has a free spot. Hiding a light object makes DarkArea recompute
 * all lights.
 */
using UnityEngine;

public class StructureManager : MonoBehaviour
{

	public static void DisableLightAsset(GameObject go, int index)
	{
		go.SetActive(false);
		DarkArea.SetAllLights();
	}
	
	public static bool IsOpenSpot(Vector3 position, SD_IA ia)
	{
		position.y = 0;
		if(DarkArea.CoordinateState(position))
		{
			if(ia.type == 2)
			{
				if(MapCash.IsCashSpotAvailable(position))
				{
					return true;
				}
				else return false;
			}
			
			else {
				if(MapManager.IsSpotAvailable(position))
				{
					return true;
				}
				else return false;
			}
		}
		else return false;
	}
}
