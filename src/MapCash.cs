/*
 * Scatters cash spots (ground type 0) and tells whether a world position lies on a visible cash
 * spot. New places 7 spots in a 10-cell square around the centre, then one per 100 cells anywhere,
 * e.g. 4 on a 20 × 20 map.
 */
using UnityEngine;
using VELDANIA.Texture;

public class MapCash : MonoBehaviour {
	static public void Init () {
		
	}
	
	static public void New () {
		ToAddSpotIntoArea(new Vector2(Game.datas.levelSize.x / 2 - 5, Game.datas.levelSize.y / 2 - 5) , new Vector2(Game.datas.levelSize.x / 2 + 5, Game.datas.levelSize.y / 2 + 5) , Map.minPos , 7);
		ToAddSpotIntoArea(Vector2.zero , Game.datas.levelSize , Map.minPos , (int)(Game.datas.levelSize.x * Game.datas.levelSize.y)/100);
	}
	
	static public void ToAddSpotIntoArea (Vector2 start, Vector2 end, Vector2 minPos, int spotCount) {
		int i = 0;
		
		int x = 0;
		int y = 0;
		
		for (i = 0; i < spotCount; i++) {
			x = (int)Random.Range(start.x, end.x);
			y = (int)Random.Range(start.y, end.y);
			
			if (Map.all[x, y] == null) {
				Map.all[x, y] = Map.InstantiateGround(0, x, y, minPos, true);
				Map.all[x, y].go.SetActive(true);
			} else {
				// Landing on an occupied cell doesn't count: i-- repeats the draw, so the loop
				// ends only after spotCount empty cells are filled.
				i--;
			}
		}
	}

	/// <summary>
	/// True only inside the grid, on a cash cell whose renderer is on, i.e. not hidden by
	/// SetGround.
	/// </summary>
	static public bool IsCashSpotAvailable(Vector3 pos){
		Vector2 index = Map.ArrayIndexFromCoordinate(pos);
		int x = (int)index.x;
		int y = (int)index.y;
		
		if (x >= 0 && y >= 0 && x < Game.datas.levelSize.x && y < Game.datas.levelSize.y) {
			if (Map.all[x, y] != null) {
				if (Map.all[x, y].isCash) {
					if (Map.all[x, y].meshrenderer.enabled) {
						return true;
					} else {
						return false;
					}
				} else {
					return false;
				}
			} else {
				return false;
			}
		} else {
			return false;
		}
	}
	
	static public void Reset () {
	}
}
