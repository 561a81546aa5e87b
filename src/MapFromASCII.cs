/*
 * Builds the grid from text, one row string per Do call; the string's index gives x, and the
 * entry's index within it gives y. Each non-empty entry holds the ground type and then the yaw in
 * degrees, so "3,90" gives a straight piece turned 90 degrees. After the last string it starts
 * MapBuilderGround to fill the gaps.
 */
using UnityEngine;
using System.Collections.Generic;
using VELDANIA.Parse;

public partial class MapFromASCII : MonoBehaviour {
	static public bool isActive = false;

	static List<string> map;
	
	static int x;
	static int y;
}
public partial class MapFromASCII : MonoBehaviour {
	static public void Start(List<string> _map){
		map = _map;
	
		x = 0;
		y = 0;
		
		isActive = true;
	}
	
	static public void Do(){
		string[] arrayString = map[x].ToArray(GameLoad.separator);
		
		y = 0;
		for(y = 0; y < arrayString.Length;y++){
			if(arrayString[y] != string.Empty){
				string[] arrayInt = arrayString[y].ToArray(",");
				Map.all[x, y] = Map.InstantiateGround(byte.Parse(arrayInt[0]),x,y,Map.minPos);
				Map.all[x, y].go.transform.eulerAngles = new Vector3(0,int.Parse(arrayInt[1]),0);
			}
		}
		
		x++;
		if(x >= map.Count){
			isActive = false;
			MapBuilderGround.Start();
		}
	}
}
