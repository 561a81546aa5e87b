/*
 * Keeps a fog-of-war texture with one pixel per level cell. Init builds it dark and hands it to
 * ShaderManager, and the edit methods then repaint that same texture in place. EditArea lights or
 * darkens one disc, and SetAllLights rebuilds every light from the active allies; both end with
 * SetOutsideArea so the border band stays black. CoordinateState reads the texture back to tell
 * whether a world position is lit, and Reset switches the shader to a loading texture.
 */
using UnityEngine;
using System.Collections.Generic;

public class DarkArea : MonoBehaviour
{
	// VARIABLES ---------------------------------------------------------------------------------------------
	static public Texture2D texDark = new Texture2D(0, 0);
	/// <summary>
	/// Both fog colours have alpha 0, and CoordinateState counts a cell as lit only when its pixel
	/// matches light.
	/// </summary>
	static private Color dark = new Color(0.4f, 0.4f, 0.4f, 0f);
	static private Color light = new Color(1f, 1f, 1f, 0f);
	
	static public Texture2D texLoading;
	
	// EVENTS ------------------------------------------------------------------------------------------------
	static public void Start()
	{
		texLoading = (Texture2D)Resources.Load("GUI/Set_A/GUI_Set_A_Loading_A");
	}
	
	// METHODS -----------------------------------------------------------------------------------------------
	static public void Init()
	{
		// New must run before SetBlack because it replaces texDark, and the shader gets the
		// texture only once it is filled.
		New(Game.datas.levelSize);
		SetBlack(Game.datas.levelSize);
		ShaderManager.SetFogWarTexture(texDark);
	}
	// -------------------------
	static private void SetBlack(Vector2 size)
	{
		for (int ir = 0; ir < size.x; ir++)
			for (int ic = 0; ic < size.y; ic++)
                texDark.SetPixel(ir, ic, dark);
		
		texDark.Apply();

	}
	// -------------------------
	static private void New(Vector2 size)
	{
		// Point filtering and clamping keep each cell a hard-edged square, with no bleed at the
		// edges.
		texDark = new Texture2D((int)size.x, (int)size.y, TextureFormat.RGBA32, false);
		texDark.filterMode = FilterMode.Point;
		texDark.wrapMode = TextureWrapMode.Clamp;
		texDark.Apply();
	}
	// -------------------------
	static public bool CoordinateState(Vector3 pos)
	{
		// Shifts world x/z, centred on the origin, into pixel space. With a level 64 wide, pos.x 0
		// gives 32.5, which truncates to 32 and becomes 31 after the -1.
		Vector2 p = new Vector2(Game.datas.levelSize.x / 2f + pos.x + 0.5f, Game.datas.levelSize.y / 2f + pos.z + 0.5f);
		
		if(texDark.GetPixel((int)p.x - 1, (int)p.y - 1) == light)
			return true;
		else
			return false;
		
	}
	// -------------------------
	static public void EditArea(bool state, Vector3 pos, int radius)
	{
		Color color;
		if(state == true)
			color = light;
		else
			color = dark;
		
		VELDANIA.Texture.Pixel.EditAreaFromPosition(color, pos + new Vector3(0.5f, 0, 0.5f), radius, texDark);
		SetOutsideArea();
	}
	// -------------------------
	static public void SetAllLights()
	{
		List<Vector3> lsPos = new List<Vector3>();
		List<int> lsRadius = new List<int>();
		
		foreach(SD_IA ia in Allies.all)
		{
			if(ia.lightRadius > 0 && ia.go.activeSelf)
			{
				lsPos.Add(ia.go.transform.position + new Vector3(0.5f, 0, 0.5f));
				lsRadius.Add(ia.lightRadius);
			}	
		}
		
		// Everything goes back to dark first, so lights from allies that moved or were deactivated
		// vanish before the current lights are painted.
		SetBlack(Game.datas.levelSize);
		
		if(lsPos.Count > 0)
			VELDANIA.Texture.Pixel.EditAreaFromPositionLs(light, lsPos, lsRadius, texDark);
		
		SetOutsideArea();
	}
	// -------------------------
	static private void SetOutsideArea()
	{
		for (int ir = 0; ir < Game.datas.levelSize.x; ir++)
		{
			// Blacks whole columns within Map.outsideAreaSize of either x edge. With width 64 and
			// size 4, that is columns 0-3 and 60-63; the next loop does the same for rows.
			if(ir < Map.outsideAreaSize || ir >= Game.datas.levelSize.x - Map.outsideAreaSize)
			{
				for (int ic = 0; ic < Game.datas.levelSize.y; ic++)
	                texDark.SetPixel(ir, ic, Color.black);
			}
		}
	
		
		for (int ir = 0; ir < Game.datas.levelSize.x; ir++)
		{
			for (int ic = 0; ic < Game.datas.levelSize.y; ic++)
			{
				if(ic < Map.outsideAreaSize || ic >= Game.datas.levelSize.y - Map.outsideAreaSize)
				{	
	                texDark.SetPixel(ir, ic, Color.black);
				}
			}
		}

		texDark.Apply();
	}
	// -------------------------
	static public void Reset()
	{
		ShaderManager.SetFogWarTexture(texLoading);
	}
}
