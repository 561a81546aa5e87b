/*
 * Fills every still-empty grid cell with random ground, walking y fastest and then x. Each Do call
 * handles up to 20 cells, so the work spreads over frames. Do returns false and clears isActive
 * once x passes the last column.
 */
using UnityEngine;

public partial class MapBuilderGround : MonoBehaviour {
	static public bool isActive;
	
	static int x;
	static int y;
}
public partial class MapBuilderGround : MonoBehaviour {
	static int increment = 20;
	
	static public void Start () {
		x = 0;
		y = 0;
		
		isActive = true;
	}
	
	static public bool Do () {
		byte i = 0;
		
		do{
			if(Map.all[x , y] == null){
				Map.RandomSingleGround(x , y);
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
		if(y < Game.datas.levelSize.y -1){
			y++;
		}else{
			y = 0;
			x++;
		}
		
		if(x >= Game.datas.levelSize.x){
			isActive = false;
			return false;
		}
		
		return true;
	}
}
