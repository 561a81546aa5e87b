/*
 * Lays straight road tiles (type 3) along the middle column xDefault and the middle row yDefault,
 * so the two roads cross at the centre. x and y advance together, four steps per Do call. Each
 * step places the column piece at row y and the row piece, turned 90 degrees, at column x.
 */
using UnityEngine;

public partial class MapBuilderRoad : MonoBehaviour {
	static public bool isActive;
	
	static int x;
	static int y;
	
	static int xDefault;
	static int yDefault;
}
public partial class MapBuilderRoad : MonoBehaviour {
	static int increment = 4;

	static public void Start () {
		x = 0;
		y = 0;
		
		xDefault = (int)(Game.datas.levelSize.x / 2);
		yDefault = (int)(Game.datas.levelSize.y / 2);
		
		isActive = true;
	}
	
	static public bool Do () {
		byte i = 0;
		
		do{
			if(Map.all[x , y] == null){
				if(y < Game.datas.levelSize.y -1){
					Map.all[xDefault , y] = Map.InstantiateGround(3 , xDefault , y , Map.minPos);
				}

				// Skipping x == xDefault leaves the crossing cell with only the column piece;
				// pieces in the last row and last column are not placed here.
				if(x < Game.datas.levelSize.x -1 && x != xDefault){
					Map.all[x , yDefault] = Map.InstantiateGround(3 , x , yDefault , Map.minPos);
					Map.all[x , yDefault].go.transform.eulerAngles = new Vector3(0,90,0);
				}
			}
			
			if(TestIndex()){
				i++;
			}else{
				return false;
			}
		}while(i < increment);
		
		return true;
	}

	static private bool TestIndex(){
		if(x < Game.datas.levelSize.x -1 || y < Game.datas.levelSize.y -1){
			if(x < Game.datas.levelSize.x -1) x++;
			if(y < Game.datas.levelSize.y -1) y++;
		}else{
			isActive = false;
			return false;
		}
		
		return true;
	}
}
