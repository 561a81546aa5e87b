/*
 * Applies a weather effect's damage to any ally or enemy whose collider enters it, finding the
 * unit through IAManager; when the unit or the weather is missing, only a warning is logged.
 */
using UnityEngine;

public class WeatherManager : MonoBehaviour
{
	public static void OnTriggerEnter(SD_Weather weather, Collider collider)
	{
		SD_IA ia = IAManager.GetFromCollider(collider);
		GameObject go = collider.gameObject;
		if(go.layer == LayerManager.allie || go.layer == LayerManager.enemy)
			SendDamage(ia, weather);
	}
	
	private static void SendDamage(SD_IA ia, SD_Weather weather)
	{
		if(ia != null && weather != null)
		{
			ia.SetDamage(weather.damage, weather.go);
		}
		else Debug.LogWarning("Possible error for WeatherManager.SendDamage();");
	}
}
