/*
 * Holds the level's ground grid and the helpers that create, place, hide and destroy its tiles.
 * New allocates the grid from Game.datas.levelSize and reloads the five inactive tile templates
 * when the level set changes. It then derives minPos and the central range and hands off to
 * MapBuilder, whose builders fill the grid through InstantiateGround. Indices and world positions
 * convert through minPos, with the map centred on the origin and one unit per cell. Start must run
 * once before Colliders, and Reset destroys every tile and clears the grid.
 */
using UnityEngine;
using System.Collections.Generic;
using VELDANIA.Parse;
using VELDANIA.Texture;

public partial class Map : MonoBehaviour {
	/// <summary>
	/// Indexed [x, y] from 0 to levelSize - 1; a cell stays null until a builder fills it.
	/// </summary>
	static public SD_Ground[,] all;
	static public GameObject goCashSpot;

	/// <summary>
	/// Templates for InstantiateGround types 1 to 4 (goCashSpot is type 0), loaded inactive by
	/// LoadAsset and cloned per cell.
	/// </summary>
	static private GameObject goDefault;
	static private GameObject goSpecial;
	static private GameObject goStraight;
	static private GameObject goTurn;
	/// <summary>
	/// Lets New skip reloading templates while Game.setName is unchanged.
	/// </summary>
	static private string currentSetName;

	/// <summary>
	/// World position of the corner of cell [0, 0]; a 20 × 20 level gives (-10, -10).
	/// </summary>
	static public Vector2 minPos;
	/// <summary>
	/// Inclusive central block of indices; for a width of 20 it runs from floor(8) = 8 to ceil(12)
	/// = 12, so 5 cells per axis.
	/// </summary>
	static public Vector2 mainRangeMin;
	static public Vector2 mainRangeMax;

	/// <summary>
	/// Four trigger boxes in the order North, East, South, West, created by Start and sized by
	/// Colliders.
	/// </summary>
	static private List<GameObject> goMapLimit;
	
	/// <summary>
	/// Margin subtracted from the level size by MapLimit.SetMinMaxCoordinate.
	/// </summary>
	static public byte outsideAreaSize = 1;
}
partial class Map {
	static public void Start () {
		goMapLimit = new List<GameObject>();

		string[] s = new string[]{"North","East","South","West"};
		int i = 0;
		for(i=0;i<s.Length;i++){
			goMapLimit.Add(new GameObject("goMapLimit_"+s[i]));
			goMapLimit[i].layer = (int)LayerManager.outSideMap;
			// Box i is turned i × 90 degrees, so boxes 1 and 3 have their local x along world z
			// and Colliders scales them by levelSize.y.
			goMapLimit[i].transform.eulerAngles = new Vector3(0,i*90,0);
			goMapLimit[i].transform.parent = ObjectList.goOtherStock.transform;
			
			BoxCollider bc = goMapLimit[i].AddComponent<BoxCollider>();
			bc.size = new Vector3(1,1,.5f);
			bc.isTrigger = true;
		}
	}
}
//public function
partial class Map {
	/// <summary>
	/// Must run before MapBuilder.Do is called, because the builders write into the freshly
	/// allocated grid and read minPos.
	/// </summary>
	static public void New(Texture2D mapTexture , List<string> mapASCII){
		all = new SD_Ground[(int)Game.datas.levelSize.x,(int)Game.datas.levelSize.y];

		if(currentSetName != Game.setName){
			currentSetName = Game.setName;
			string s = "Assets/Level/" + Game.setName +"/Ground_";

			goCashSpot = LoadAsset(s +"CashSpot");
			goDefault = LoadAsset(s +"Default");
			goSpecial = LoadAsset(s +"Special");
			goStraight = LoadAsset(s +"Straight");
			goTurn = LoadAsset(s +"Turn");
		}
		
		minPos = new Vector2((int)-(Game.datas.levelSize.x/2),(int)-(Game.datas.levelSize.y/2));
		
		mainRangeMin = new Vector2(Mathf.Floor(Game.datas.levelSize.x / 2 - 2), Mathf.Floor(Game.datas.levelSize.y / 2 - 2));
		mainRangeMax = new Vector2(Mathf.Ceil(Game.datas.levelSize.x / 2 + 2), Mathf.Ceil(Game.datas.levelSize.y / 2 + 2));
		
		MapBuilder.Init(mapTexture,mapASCII);
	}
	
	static public void RandomSingleGround(int x , int y){
		// Random.Range with ints excludes 6, so 5 draws in 6 give default ground (type 1) and 1 in
		// 6 gives special ground (type 2).
		if(Random.Range(0, 6) < 5){
			all[ x, y] = InstantiateGround(1, x, y, minPos, true);
		}else{
			all[ x, y] = InstantiateGround(2, x, y, minPos, true);
		}
	}

	/// <summary>
	/// With a 20 × 10 level, box 0 sits at z = 5, box 2 at z = -5, box 1 at x = -10 and box 3 at x
	/// = 10; each is stretched along its local x to the length of its edge.
	/// </summary>
	static public void Colliders () {
		goMapLimit[0].transform.position = new Vector3(0,0,Game.datas.levelSize.y/2);
		goMapLimit[1].transform.position = new Vector3(-Game.datas.levelSize.x/2,0,0);
		goMapLimit[2].transform.position = new Vector3(0,0,-Game.datas.levelSize.y/2);
		goMapLimit[3].transform.position = new Vector3(Game.datas.levelSize.x/2,0,0);
		
		goMapLimit[0].transform.localScale = new Vector3(Game.datas.levelSize.x,1,1);
		goMapLimit[1].transform.localScale = new Vector3(Game.datas.levelSize.y,1,1);
		goMapLimit[2].transform.localScale = new Vector3(Game.datas.levelSize.x,1,1);
		goMapLimit[3].transform.localScale = new Vector3(Game.datas.levelSize.y,1,1);
	}
	
	/// <summary>
	/// Every cell in the inclusive main range must already hold a tile, since each one is
	/// deactivated without a null check.
	/// </summary>
	static public void HideGroundUnderMainAsset () {
		int x = 0;
		int y = 0;
		
		for (x = (int)mainRangeMin.x; x <= mainRangeMax.x; x++) {
			for (y = (int)mainRangeMin.y; y <= mainRangeMax.y; y++) {
				all[x, y].go.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Uses the same inclusive bounds as HideGroundUnderMainAsset, and logs the comparison on every
	/// call.
	/// </summary>
	static public bool IsMainAssetPos (int x, int y) {
		Debug.Log("Map.IsMainAssetPos >> \n"+ x + " < " + mainRangeMax.x +";\n"+ x + " > " + mainRangeMin.x +";\n"+ y + " < " + mainRangeMax.y +";\n"+ y + " > " + mainRangeMin.y +";");
		
		if (x <= mainRangeMax.x && x >= mainRangeMin.x &&
			y <= mainRangeMax.y && y >= mainRangeMin.y) {
			return true;
		} else {
			return false;
		}
	}
	
	/// <summary>
	/// Inverse of CoordinateFromArray that returns fractional indices; callers truncate with (int).
	/// On a 20 × 20 level, (-9.5, 0, -9.5) gives (0.5, 0.5), which truncates to cell 0, 0.
	/// </summary>
	static public Vector2 ArrayIndexFromCoordinate(Vector3 pos){
		return new Vector2(Game.datas.levelSize.x / 2 + pos.x, Game.datas.levelSize.y / 2 + pos.z);
	}
	
	static public Vector3 CoordinateFromArray(int x, int y, Vector2 minPos){
		// The .5 offset puts the tile at the cell centre; cell 0, 0 with minPos (-10, -10) lands
		// at (-9.5, 0, -9.5).
		return new Vector3(minPos.x + x + .5f, 0, minPos.y + y + .5f);
	}
	
	/// <summary>
	/// Type must be 0 to 4, matching goCashSpot, goDefault, goSpecial, goStraight and goTurn in
	/// that order.
	/// </summary>
	static public SD_Ground InstantiateGround(byte type,int x , int y , Vector2 minPos , bool randomRotation = false) {
		GameObject go = null;
		
		if(type == 0){
			go = InstantiateSingle(goCashSpot);
		}else if (type == 1) {
			go = InstantiateSingle(goDefault);
		}else if(type == 2){
			go = InstantiateSingle(goSpecial);
		} else if (type == 3) {
			go = InstantiateSingle(goStraight);
		} else if (type == 4) {
			go = InstantiateSingle(goTurn);
		}

		go.transform.parent = ObjectList.goLevelStock.transform;
		// Cell 3, 7 gets the name "3-7_" followed by the template's name.
		go.name = AssetName(x, y, go.name);
		
		go.transform.position = CoordinateFromArray(x,y,minPos);
		if (randomRotation) {
			go.transform.eulerAngles = new Vector3(0,RandomRotation(), 0);
		}

		SD_Ground ground = new SD_Ground();
		ground.go = go;
		ground.meshrenderer = go.GetComponent<MeshRenderer>();
		ground.type = type;
		
		// Cash cells are flagged, get an obstacle trigger, and are painted on the minimap when a
		// minimap texture exists.
		if(type == 0){
			ground.isCash = true;
			
			AttachObstacle(go);
			
			if(GUI_MiniMap.texMap){
				VELDANIA.Texture.Pixel.EditAreaFromPosition(GUI_MiniMap.cash,go.transform.position,1,GUI_MiniMap.texMap);
			}
		}
		
		return ground;
	}
	
	static public GameObject InstantiateSingle(GameObject goSource){
		// The clone is activated because the templates are stored inactive; copying the name drops
		// the suffix Instantiate adds.
		GameObject go = Instantiate(goSource) as GameObject;
		go.name = goSource.name;
		go.SetActive(true);
		return go;
	}

	static public string AssetName(int x , int y , string baseName){
		return x+"-"+y+"_"+baseName;
	}

	static private GameObject LoadAsset(string fullName){
		// Registers the template's shared materials with ShaderManager, then parks the template
		// inactive under goSourceStock.
		GameObject go = Instantiate(Resources.Load(fullName)) as GameObject;
		ShaderManager.AddMaterials(VELDANIA.ModelStructure.Materials.GetSharedMaterials(go));
		
		go.SetActive(false);
		go.name = go.name.Replace("(Clone)",string.Empty);
		go.transform.parent = ObjectList.goSourceStock.transform;
		
		return go;
	}

	static public void SetGroundfromIAList(List<SD_IA> iaLs){
		foreach(SD_IA comIA in iaLs){
			// An active object hides the ground under its footprint, and an inactive one shows it
			// again.
			SetGround(!comIA.go.activeSelf, comIA.goPosition, comIA.size);
		}
	}
	
	/// <summary>
	/// The footprint is a square of side 2 × halfS + 1 around the cell; size 3 gives halfS 1 and a
	/// 3 × 3 block, and size 4 also gives 3 × 3. Null cells are skipped, but the footprint must lie
	/// inside the grid.
	/// </summary>
	static public void SetGround(bool state , Vector3 pos , int size){
		Vector2 index = ArrayIndexFromCoordinate(pos);
		
		if (size == 1) {
			if(all[(int)index.x , (int)index.y] != null){
				all[(int)index.x , (int)index.y].meshrenderer.enabled = state;
			}
		}else{
			int halfS = (size - 1) / 2;
			
			int x = 0;
			int y = 0;
			for (x = (int)index.x - halfS; x <= (int)index.x + halfS; x++) {
				for (y = (int)index.y- halfS; y <= (int)index.y + halfS; y++) {
					if (all[x, y] != null) {
						all[x, y].meshrenderer.enabled = state;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Returns 0, 90, 180 or 270 degrees with equal chance.
	/// </summary>
	static public float RandomRotation () {
		int i = Random.Range(0,4);
		if(i == 1){
			return 90;
		}else if(i == 2){
			return 180;
		}else if(i == 3){
			return 270;
		}else{
			return 0;
		}
	}

	/// <summary>
	/// Adds a child trigger box, one cell wide and 0.3 high, on the obstacle layer at the parent's
	/// centre.
	/// </summary>
	static public void AttachObstacle(GameObject goParent){
		GameObject go = new GameObject("Obstacle");
		go.layer = (int)LayerManager.obstacle;
		go.transform.parent = goParent.transform;
		go.transform.localPosition = Vector3.zero;
		
		BoxCollider bc = go.AddComponent<BoxCollider>();
		bc.size = new Vector3(1f,.3f,1f);
		bc.isTrigger = true;
	}
	
	/// <summary>
	/// Destroys each cell's tile, logs empty cells, and leaves the grid null, so New must run
	/// before the grid is used again.
	/// </summary>
	static public void Reset(){
		int i = 0;
		int j = 0;

		if(Game.datas != null){
			for(i=0;i<Game.datas.levelSize.x;i++){
				for(j=0;j<Game.datas.levelSize.y;j++){
					if(all[i,j] != null){
						if(all[i,j].go){
							DestroyImmediate(all[i,j].go);
						}else{
							print(i +","+j+" >> is null");
						}
					}else{
						print(i +","+j+" >> is null");
					}
				}
			}
		}

		all = null;
	}
}
