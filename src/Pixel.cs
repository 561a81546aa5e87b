/*
 * Reads a fixed palette of colours from a small texture resource into static fields that other
 * gameplay code can use. Start must run before any of these colours are read. The texture must be
 * imported as readable for GetPixel to work.
 */
using UnityEngine;

public class Pixel : MonoBehaviour
{
	// VARIABLES -------------------------------------------------------------------------------------------------------------
	static private Texture2D texAssetLib;
	
	/// <summary>
	/// Each colour is copied once in Start, so later changes to the texture asset do not show up
	/// here.
	/// </summary>
	static public Color spotCash0;
	
	static public Color structureLight0;
	static public Color structureLight1;
	static public Color structureLight2;
	static public Color structureLight3;	
	static public Color structureCash0;
	static public Color structureCash1;
	static public Color structureCash2;
	static public Color structureCash3;	
	static public Color structureEnergy0;
	static public Color structureEnergy1;
	static public Color structureEnergy2;
	static public Color structureEnergy3;	
	static public Color structureRifle0;
	static public Color structureRifle1;
	static public Color structureRifle2;
	static public Color structureRifle3;	
	static public Color structureRocket0;
	static public Color structureRocket1;
	static public Color structureRocket2;
	static public Color structureRocket3;
	
	// EVENTS ----------------------------------------------------------------------------------------------------------------
	static public void Start()
	{
		texAssetLib = (Texture2D)Resources.Load("GamePlay/GamePlay_ColorLib");

		// The layout is one column per item kind and one row per tier. Column 0 holds the cash
		// spot, and columns 1 to 5 hold the light, cash, energy, rifle and rocket structures at
		// rows 0 to 3.
		spotCash0 = texAssetLib.GetPixel(0, 0);

		structureLight0 = texAssetLib.GetPixel(1, 0);
		structureLight1 = texAssetLib.GetPixel(1, 1);
		structureLight2 = texAssetLib.GetPixel(1, 2);
		structureLight3 = texAssetLib.GetPixel(1, 3);
		structureCash0 = texAssetLib.GetPixel(2, 0);
		structureCash1 = texAssetLib.GetPixel(2, 1);
		structureCash2 = texAssetLib.GetPixel(2, 2);
		structureCash3 = texAssetLib.GetPixel(2, 3);
		structureEnergy0 = texAssetLib.GetPixel(3, 0);
		structureEnergy1 = texAssetLib.GetPixel(3, 1);
		structureEnergy2 = texAssetLib.GetPixel(3, 2);
		structureEnergy3 = texAssetLib.GetPixel(3, 3);
		structureRifle0 = texAssetLib.GetPixel(4, 0);
		structureRifle1 = texAssetLib.GetPixel(4, 1);
		structureRifle2 = texAssetLib.GetPixel(4, 2);
		structureRifle3 = texAssetLib.GetPixel(4, 3);
		structureRocket0 = texAssetLib.GetPixel(5, 0);
		structureRocket1 = texAssetLib.GetPixel(5, 1);
		structureRocket2 = texAssetLib.GetPixel(5, 2);
		structureRocket3 = texAssetLib.GetPixel(5, 3);
	}
}
