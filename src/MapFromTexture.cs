/*
 * Builds the map from a texture whose pixel colours say what goes in each cell. Each Do call
 * handles one column x and reads pixel (x, y) for every row y. Cash-spot pixels become type 0
 * ground in the grid. Structure pixels spawn Allies and leave their cell empty, so
 * MapBuilderGround, started after the last column, lays plain ground under them.
 */
using UnityEngine;
using VELDANIA.Texture;

public partial class MapFromTexture : MonoBehaviour {
	static public bool isActive = false;
	
	static Texture2D map;
	
	static int x;
	static int y;
}
public partial class MapFromTexture : MonoBehaviour {
	static public void Start(Texture2D _map){
		if(_map == null){
			Debug.LogWarning("Map.BuildMapFromTexture >> Map Texture null");
		}
		map = _map;
	
		x = 0;
		y = 0;
		
		isActive = true;
	}
	
	static public void Do () {
		// A colour that matches none of the Pixel constants leaves the cell for the ground pass.
		for (y = 0; y < Game.datas.levelSize.y; y++) {
			Color color = map.GetPixel(x, y);
			
			if (color == Pixel.spotCash0) {
				Map.all[x, y] = Map.InstantiateGround(0, x, y, Map.minPos, true);
				
			} else if (color == Pixel.structureLight0) {
				// Each structure family maps to an Allies type: light 1, cash 2, energy 3, rifle
				// 4, rocket 5. The colour's suffix 0 to 3 becomes level 1 to 4, so
				// structureEnergy2 spawns type 3 at level 3.
				InstantNewAllie(1, x, y, 1);
			} else if (color == Pixel.structureLight1) {
				InstantNewAllie(1, x, y, 2);
			} else if (color == Pixel.structureLight2) {
				InstantNewAllie(1, x, y, 3);
			} else if (color == Pixel.structureLight3) {
				InstantNewAllie(1, x, y, 4);
				
			} else if (color == Pixel.structureCash0) {
				InstantNewAllie(2, x, y, 1);
			} else if (color == Pixel.structureCash1) {
				InstantNewAllie(2, x, y, 2);
			} else if (color == Pixel.structureCash2) {
				InstantNewAllie(2, x, y, 3);
			} else if (color == Pixel.structureCash3) {
				InstantNewAllie(2, x, y, 4);
				
			} else if (color == Pixel.structureEnergy0) {
				InstantNewAllie(3, x, y, 1);
			} else if (color == Pixel.structureEnergy1) {
				InstantNewAllie(3, x, y, 2);
			} else if (color == Pixel.structureEnergy2) {
				InstantNewAllie(3, x, y, 3);
			} else if (color == Pixel.structureEnergy3) {
				InstantNewAllie(3, x, y, 4);
				
			} else if (color == Pixel.structureRifle0) {
				InstantNewAllie(4, x, y, 1);
			} else if (color == Pixel.structureRifle1) {
				InstantNewAllie(4, x, y, 2);
			} else if (color == Pixel.structureRifle2) {
				InstantNewAllie(4, x, y, 3);
			} else if (color == Pixel.structureRifle3) {
				InstantNewAllie(4, x, y, 4);
				
			} else if (color == Pixel.structureRocket0) {
				InstantNewAllie(5, x, y, 1);
			} else if (color == Pixel.structureRocket1) {
				InstantNewAllie(5, x, y, 2);
			} else if (color == Pixel.structureRocket2) {
				InstantNewAllie(5, x, y, 3);
			} else if (color == Pixel.structureRocket3) {
				InstantNewAllie(5, x, y, 4);
			}
		}
		
		x++;
		if (x >= Game.datas.levelSize.x) {
			// After the last column, one more Allies object of type 0 and level 1 is placed at
			// world (0.5, 0, 0.5).
			Allies.InstantNew(0, new Vector3(.5f, 0, .5f), 1);
			isActive = false;
			MapBuilderGround.Start();
		}
	}
	
	/// <summary>
	/// Converts grid indices to the cell's centre in world space before spawning.
	/// </summary>
	static private void InstantNewAllie (int type , int x , int y , byte level) {
		Allies.InstantNew(type, Map.CoordinateFromArray(x, y, Map.minPos), level);
	}
}
