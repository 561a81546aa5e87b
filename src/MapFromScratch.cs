/*
 * Generates a map without input: MapBuilderRoad runs until it finishes, then cash spots are placed
 * and MapBuilderGround fills the rest.
 */
using UnityEngine;

public partial class MapFromScratch : MonoBehaviour {
	static public bool isActive;
}
public partial class MapFromScratch : MonoBehaviour {
	static public void Start () {
		isActive = true;
		MapBuilderRoad.Start();
	}
	
	static public void Do () {
		if (MapBuilderRoad.isActive) {
			MapBuilderRoad.Do();
		} else {
			MapCash.New();
			isActive = false;
			MapBuilderGround.Start();
		}
	}
}
