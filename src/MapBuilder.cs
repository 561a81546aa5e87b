/*
 * Drives map construction one step per call. Init picks a source: a texture first, then an ASCII
 * list, otherwise generation from scratch. Each Do call advances whichever builder is active, in a
 * fixed priority. Once none is active, Do places the limits and advances _GameNewCore.step.
 */
using UnityEngine;
using System.Collections.Generic;
using VELDANIA.Texture;

public partial class MapBuilder : MonoBehaviour {
	static public bool isActive;
	static public float progression;
}
public partial class MapBuilder : MonoBehaviour {
	static public void Init(Texture2D mapTexture , List<string> mapASCII){
		if(mapTexture){
			MapFromTexture.Start(mapTexture);
		}else if(mapASCII != null){
			MapFromASCII.Start(mapASCII);
		}else{
			MapFromScratch.Start();
		}
		
		progression = 0;
		
		isActive = true;
	}
	
	static public void Do () {
		if(MapFromASCII.isActive){
			MapFromASCII.Do();
		}else if(MapFromTexture.isActive){
			MapFromTexture.Do();
		}else if(MapFromScratch.isActive){
			MapFromScratch.Do();
		}else if(MapBuilderGround.isActive){
			MapBuilderGround.Do();
		}else{
			Map.Colliders();
			MapLimit.component.SetMinMaxCoordinate();
			isActive = false;
			
			_GameNewCore.step++;
		}
	}
}
