/*
 * Caches layer indices looked up by name, so that other code can compare them with
 * GameObject.layer, as WeatherManager does.
 */
using UnityEngine;

public class LayerManager : MonoBehaviour
{
	//layers
	public static LayerMask allie;
	public static LayerMask allieSeek;
	public static LayerMask enemy;
	public static LayerMask enemySeek;
	public static LayerMask enemyTarget;
	public static LayerMask explosion;
	public static LayerMask ignoreRaycast;
	public static LayerMask map;
	public static LayerMask obstacle;
	public static LayerMask outSideMap;
	public static LayerMask seek;
	public static LayerMask weatherCollider;
	
	/// <summary>
	/// Must run before any such comparison, since until then every field is zero, the Default
	/// layer; a name missing from the project yields -1. NameToLayer gives an index, so a raycast
	/// mask would need 1 &lt;&lt; index.
	/// </summary>
	public static void Start()
	{
		allie = 			LayerMask.NameToLayer("Allie");
		allieSeek = 		LayerMask.NameToLayer("AllieSeek");
		enemy = 			LayerMask.NameToLayer("Enemie");
		enemySeek = 		LayerMask.NameToLayer("EnemySeek");
		enemyTarget = 		LayerMask.NameToLayer("EnemyTarget");
		explosion = 		LayerMask.NameToLayer("Explosion");
		ignoreRaycast = 	LayerMask.NameToLayer("Ignore Raycast");
		map = 				LayerMask.NameToLayer("Map");
		obstacle = 			LayerMask.NameToLayer("Obstacle");
		outSideMap = 		LayerMask.NameToLayer("OutsideMap");
		weatherCollider = 	LayerMask.NameToLayer("WeatherCollider");
	}
}
