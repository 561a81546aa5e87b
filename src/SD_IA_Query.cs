/*
 * Static linear searches over a list of SD_IA records, each returning the first matching index or
 * -1 when nothing matches.
 */
using UnityEngine;
using System.Collections.Generic;
using SAMA;

public class SD_IA_Query : MonoBehaviour
{
	// ----------------------------------------------
	// IndexMatchingPosition()
	// ----------------------------------------------
	public static int IndexMatchingPosition(List<SD_IA> ia, Vector3 posTest)
	{
		for(int i= 0; i<ia.Count; i++)
		{
			// Unity's Vector3 == tolerates tiny differences, so near-equal positions also match.
			if(ia[i].goPosition == posTest)
			{
				return i;
			}
		}
		return -1;
	}		
	
	
	
	// ----------------------------------------------
	// IndexMatchingGo()
	// ----------------------------------------------
	public static int IndexMatchingGo(List<SD_IA> ia, GameObject go)
	{
		for(int i= 0; i<ia.Count; i++)
		{
			if(ia[i].go == go)
			{				
				return i;
			}
		}
		return -1;
	}		
	
	
	
	// ----------------------------------------------
	// IndexNearestGo()
	// ----------------------------------------------	
	public static int IndexNearestGo(List<SD_IA> ia, GameObject goFrom)
	{
		int index							= 0;
		int indexFinal						= -1;
		float distance						= 9999999F;
		
		// Retrieve the shorter distance
		for(int i=0; i<ia.Count; i++)
		{
			index							= i;
			float distanceTemp 				= Vector.Distance.FromSingle(goFrom, ia[index].go);
			// Only a strictly smaller distance replaces the best one, so ties keep the earlier
			// index and an empty list returns -1.
			if(distanceTemp < distance)
			{
				distance					= distanceTemp;
				indexFinal					= index;
			}
		}
		return indexFinal;
	}	
}
