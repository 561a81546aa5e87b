/*
 * Grows a ground-plane rectangle (world x and z kept in Vector2 x and y) to cover each unit's
 * square footprint of half-width size/2, using integer halving; because Reset zeroes both corners,
 * the rectangle always contains the origin.
 */
using UnityEngine;

public class AreaManager : MonoBehaviour
{
	public static Vector2 min, max;
	
	public static void Set(SD_IA ia)
	{
		int half = ia.size / 2;
		
		Vector3 pos = ia.go.transform.position;
		
		if(pos.x - half < min.x) min.x = pos.x - half;
		if(pos.x + half > max.x) max.x = pos.x + half;
		
		if(pos.z - half < min.y) min.y = pos.z - half;
		if(pos.z + half > max.y) max.y = pos.z + half;
	}
	
	public static void SetFromAllAllies()
	{
		foreach(SD_IA ally in Allies.all)
		{
			Set(ally);
		}
	}
	
	public static void Reset()
	{
		min = Vector2.zero;
		max = Vector2.zero;
	}
}
