/*
 * Builds the list of unit templates from a tab-separated table named by set and suffix; Allies and
 * Enemies call it with "Allies" and "Enemies". Each row is parsed into stats, a seek component is
 * added only for a radius above 0, and a prefab chosen by the unit's name and level is
 * instantiated, parked inactive under the source stock and its materials registered.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Globalization;

public class LoadData : MonoBehaviour {
	private static string resourceRoot = "GamePlay/";

	public static List<SD_IA> IA(string setName, string suffix){
		List<SD_IA> lib = new List<SD_IA>();
		// Load Txt File into a String
		TextAsset gameplayDataFile = Resources.Load (resourceRoot + setName + "/GamePlay_" + setName + "_" + suffix) as TextAsset;
		string str = gameplayDataFile.text;
		// The first two lines are headers and are skipped.
		string[] datasColumn = Regex.Split(str, "\n");
		
		for (int column=2; column< datasColumn.Length; column++) {
			string[] row=Regex.Split(datasColumn[column], "\t");
			if(row.Length >= 15){
				// Life
				SD_IA_Life life = new SD_IA_Life(){
					valueDefault = short.Parse  (row[4]),
				};
				
				// Seek
				SD_IA_Seek seek = null;		
				// A radius of 0 leaves seek null.
				byte seekRadiusDefault = byte.Parse  (row[8]);
				if(seekRadiusDefault > 0){
					seek = new SD_IA_Seek(){
						radiusDefault = seekRadiusDefault
					};
				}
				
				// IA
				SD_IA ia = new SD_IA(){
					name = row[ 0],
					type = byte.Parse  (row[ 1]),
					level = byte.Parse  (row[ 2]),
					priceDefault = short.Parse  (row[ 3]),
					life = life,
					energyDefault = short.Parse  (row[ 5]),
					lightRadius = byte.Parse  (row[ 6]),
					moveSpeed = float.Parse  (row[ 7], CultureInfo.InvariantCulture),
					radiusEnemyIA = byte.Parse  (row[ 9]),
					attackPowerDefault =  byte.Parse  (row[10]),
					attackSpeed = byte.Parse  (row[11]),
					attackDelay = float.Parse  (row[12], CultureInfo.InvariantCulture),
					defense = byte.Parse  (row[13]),
					size = byte.Parse  (row[14]),
					seek = seek,
				};
				
				// Go
				string resource = "Assets/" + suffix + "/" + setName + "/" + ia.name + "_LVL" + ia.level;
				// A unit named X at level 2 loads "Assets/Allies/<set>/X_LVL2" for the allies
				// suffix.
				ia.go = Instantiate(Resources.Load(resource)) as GameObject;
				ia.go.transform.parent = ObjectList.goSourceStock.transform;
				List<Material> mats = VELDANIA.ModelStructure.Materials.GetSharedMaterials(ia.go);
				// The first shared material becomes the unit's material, so each prefab needs at
				// least one.
				ia.mat = mats[0];
				ShaderManager.AddMaterials(mats);
				// The template stays inactive and out of view; clones made from it start inactive
				// until their Init activates them.
				ia.go.SetActive(false);
				lib.Add(ia);
			}
		}
		
		return lib;
	}
}
