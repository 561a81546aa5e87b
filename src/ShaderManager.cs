/*
 * Keeps a shared list of materials and pushes shader parameters to all of them: fog-of-war
 * texture, level bounds, blend, a drifting ambient offset, emissive colour and per-season
 * textures. AddMaterials registers materials, and InitMaterials then applies the fog texture from
 * DarkArea and the size from Game.datas.
 */
using UnityEngine;

public class ShaderManager : MonoBehaviour
{
	public static System.Collections.Generic.List<Material> matLs = new System.Collections.Generic.List<Material>();
	public static string 	attrDay = "_DayTex";
	public static string 	attrNight = "_NightTex";
	public static Vector4 	ambientPos;
	
	public static void AddMaterials(System.Collections.Generic.List<Material> _matLs)
	{
		foreach(Material mat in _matLs)
			if(!matLs.Contains(mat)) matLs.Add(mat);
	}

	public static void InitMaterials()
	{
		matLs.Remove(null);
		SetFogWarTexture(DarkArea.texDark);
		SetMapSizeMaterials();
	}
	
	public static void SetFogWarTexture(Texture texture)
	{
		foreach(Material mat in matLs)
		{
			// Materials whose name contains Sky keep their fog texture.
			if(!mat.name.Contains("Sky"))
			mat.SetTexture("_FogWarTex", texture);
		}
	}

	public static void SetMapSizeMaterials()
	{
		ambientPos = Vector4.zero;

		// The level is centred on the origin: a 100 by 60 level gives position (-50, 0, -30) and
		// size (100, 0, 60) in x and z.
		Vector4 worldPos 	= new Vector4(-Game.datas.levelSize.x / 2f, 0, -Game.datas.levelSize.y / 2f, 0);
		Vector4 worldSize 	= new Vector4(Game.datas.levelSize.x, 0, Game.datas.levelSize.y, 0);
		foreach(Material mat in matLs)
		{
			mat.SetVector("_WorldPos", worldPos);
			mat.SetVector("_WorldSize", worldSize);
		}
	}

	public static void SetMaterialsBlend(float _value)
	{
		foreach(Material mat in matLs)
		{
			mat.SetFloat("_Blend", _value);
		}
	}

	public static void SetAmbiantPos()
	{
		// Each call adds a hundredth of the scaled frame time, about 0.01 per game second when
		// called every frame; x and y share the value.
		float _value = ambientPos.x + Time.deltaTime * 0.01f;
		ambientPos = new Vector4(_value, _value, 0, 0);
		foreach(Material mat in matLs)
		{
			mat.SetVector("_AmbientPos", ambientPos);
		}
	}

	public static void SetEmissive(Color color)
	{
		foreach(Material mat in matLs)
		{
			mat.SetColor("_Emissive", color);
		}
	}
	
	public static void SetSeason(string season)
	{
		foreach(Material mat in matLs)
		{
			// For material Mat_Rock and season Winter the day path ends in
			// _Tex/Rock_Winter_Day_Diffuse; a texture that fails to load leaves the current one in
			// place.
			string search = "Assets/Allies/" + Game.setName + "/_Tex/" + mat.name.Replace("Mat_", string.Empty) + "_" + season + "_";
			Texture texDay 		= Resources.Load(search + "Day_Diffuse") as Texture;
			Texture texNight 	= Resources.Load(search + "Night_Diffuse") as Texture;
			
			if(texDay) mat.SetTexture(attrDay, texDay);
			if(texNight) mat.SetTexture(attrNight, texNight);
		}
	}
	
	public static void ClearMaterials()
	{
		foreach(Material mat in matLs)
		{
			// Textures whose name contains any season string are detached, so that
			// UnloadUnusedAssets can release them.
			CheckAndClearTexture(mat, attrDay, WeatherSeason.all);
			CheckAndClearTexture(mat, attrNight, WeatherSeason.all);
		}
		Resources.UnloadUnusedAssets();
	}
	
	public static void CheckAndClearTexture(Material mat, string attr, string[] strLs)
	{
		Texture tex = mat.GetTexture(attr);
		if(tex)
		{
			foreach(string str in strLs)
			{
				if(tex.name.Contains(str))
				{
					mat.SetTexture(attr, null);
				}
			}
		}
	}
	
	public static void State(bool state)
	{
	}
}
