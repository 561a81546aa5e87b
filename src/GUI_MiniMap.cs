/*
 * Builds the minimap, a per-level texture with one pixel per map cell, shown on a plane and filmed
 * by an orthographic top-down camera into the top-left screen corner. NewGame rebuilds the texture
 * for the current level size and creates the plane and camera only once. ResetSpot and SetAllie
 * repaint areas, CoordinateState reads them back, and State toggles visibility subject to the map
 * option.
 */
using UnityEngine;

public class GUI_MiniMap : MonoBehaviour
{
	public static Texture2D texMap;
	public static Rect rectMap;
	public static Color allie = Color.blue;
	public static Color cash = Color.green;
	
	public static GameObject goCamera;
	public static Transform trCamera;
	
	static GameObject goMap;

	public static GameObject goMarkerEnemy;
	public static Material matMarkerEnemy;
	

	public static void Start()
	{
		float rectWidth = _GuiCore.coefSize * 400;
		
		rectMap = new Rect(0, 0, rectWidth, rectWidth);
		
		goMarkerEnemy = Instantiate(Resources.Load("MiniMap/OBJ_Marker_Enemy")) as GameObject;
		goMarkerEnemy.SetActive(false);
		goMarkerEnemy.layer = LayerManager.map;
		
		Texture2D tex = new Texture2D(1, 1);
		tex.SetPixel(0, 0, Color.red);
		tex.Apply();
		
		matMarkerEnemy = goMarkerEnemy.GetComponent<MeshRenderer>().material;
		matMarkerEnemy.mainTexture = tex;
	}
	
	public static void NewGame()
	{
		Debug.Log("GUI_MiniMap.NewGame()");
		
		Vector2 v2 = Game.datas.levelSize;
		
		if (texMap) { Destroy(texMap); }
		texMap = new Texture2D((int)v2.x, (int)v2.y);
		texMap.filterMode = FilterMode.Point;
		
		int x, y = 0;
		for (x = 0; x < (int)v2.x; x++)
		{
			for (y = 0; y < (int)v2.y; y++)
			{
				// Edge cells are gray and the rest black; for a 4 by 3 level, only (1,1) and (2,1)
				// are black.
				if ((x == 0) || (y == 0) || x == v2.x - 1 || y == v2.y - 1)
				{
					texMap.SetPixel(x, y, Color.gray);
				}
				else
				{
					texMap.SetPixel(x, y, Color.black);
				}
			}
		}

		texMap.Apply();
		
		if (goMap == null)
		{
			goMap = Instantiate(Resources.Load("MiniMap/OBJ_Map")) as GameObject;
			goMap.layer = LayerManager.map;
			goMap.transform.eulerAngles = new Vector3(0, 180, 0);
		}
		
		goMap.transform.localScale = new Vector3(v2.x, 1, v2.y);
		goMap.transform.renderer.material.mainTexture = texMap;
		
		if (goCamera == null)
		{
			goCamera = Instantiate(Resources.Load("MiniMap/CamMap")) as GameObject;
			trCamera = goCamera.transform;
			trCamera.position = new Vector3(0, 10, 0);
			
			Camera camera = goCamera.GetComponent<Camera>();
			camera.orthographicSize = 28;
			camera.orthographic = true;
			// The far plane lies one unit beyond y 0, since the camera sits at height 10.
			camera.farClipPlane = goCamera.transform.position.y + 1;
			
			Vector2 viewportSize = new Vector2(rectMap.width / Screen.width, rectMap.height / Screen.height);
			// Camera rects are normalized from the bottom-left, so y = 1 - height pins the view to
			// the top. A 400-unit map on a 1920x1080 screen gives about 0.21 by 0.37 at y 0.63.
			camera.rect = new Rect(0, 1 - viewportSize.y, viewportSize.x, viewportSize.y);
		}
		
		State(false);
	}
	
	public static bool CoordinateState(Vector3 pos)
	{
		Vector2 v2 = Map.ArrayIndexFromCoordinate(pos);
		
		// Returns true unless the pixel one step below the cell index on both axes holds the ally
		// or cash color.
		Color color = texMap.GetPixel((int)v2.x - 1, (int)v2.y - 1);
		if (color != allie && color != cash)
		{
			return true;
		}
		return false;
	}
	
	public static void ResetSpot(Vector3 pos, int size)
	{
		Color color = Color.black;
		
		Vector2 v2 = Map.ArrayIndexFromCoordinate(pos);
		if (Map.all[(int)v2.x, (int)v2.y].isCash)
		{
			color = cash;
		}
		
		VELDANIA.Texture.Pixel.EditAreaFromPosition(color, pos, size, texMap);
	}
	
	public static void SetAllie(Vector3 pos, int size)
	{
		VELDANIA.Texture.Pixel.EditAreaFromPosition(allie, pos, size, texMap);
	}

	/// <summary>
	/// Showing also depends on the options checkbox, while hiding always applies. The camera is
	/// pointed straight down before it is shown.
	/// </summary>
	public static void State(bool state)
	{
		if (state)
		{
			state = GUI_MenuOptions.checkboxMapShow.state;
		}
		
		if (state && trCamera)
		{
			trCamera.eulerAngles = new Vector3(90, 0, 0);
		}
					
		if (goMap)
		{
			goMap.SetActive(state);
		}
		
		if (goCamera)
		{
			goCamera.SetActive(state);
		}		
	}
}
