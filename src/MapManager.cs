/*
 * Tells whether a world position lies on a visible, non-cash ground cell; positions outside the
 * grid or on empty cells give false. It is the counterpart of MapCash.IsCashSpotAvailable.
 */
using UnityEngine;

public partial class MapManager : MonoBehaviour {
}
public partial class MapManager : MonoBehaviour {
	static public bool IsSpotAvailable(Vector3 pos){
		Vector2 index = Map.ArrayIndexFromCoordinate(pos);
		int x = (int)index.x;
		int y = (int)index.y;
		
		if (x >= 0 && y >= 0 && x < Game.datas.levelSize.x && y < Game.datas.levelSize.y) {
			if (Map.all[x, y] != null) {
				if (Map.all[x, y].meshrenderer.enabled && !Map.all[x, y].isCash) {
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
	}
}
