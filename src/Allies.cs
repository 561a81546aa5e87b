/*
 * Keeps a static pool of allied structures built from a data table. Init loads the templates in
 * lib and the life-bar prefab only when the set name changes, but gives all a new empty list on
 * every call. Add reuses an inactive pooled entry of the same type, or clones one from lib, then
 * resets it. InstantNew places an entry at once, while the purchase flow calls Add for a preview
 * and then ValidNew or CancelNew. Reset destroys every pooled game object and clears the area
 * registry.
 */
using UnityEngine;
using System.Collections.Generic;

public class Allies : MonoBehaviour {
	/// <summary>
	/// Every allied entry, active or parked for reuse; New gives each entry an index equal to its
	/// position here.
	/// </summary>
	public static List<SD_IA> all;
	/// <summary>
	/// Template entries indexed by type, so any type passed to Add or New must be a valid index
	/// into this list.
	/// </summary>
	public static List<SD_IA> lib;
	
	static GameObject goLifeBar;
	/// <summary>
	/// The entry most recently returned by Add, whether it was reused or newly created.
	/// </summary>
	public static SD_IA lastIA;
	
	/// <summary>
	/// Cache key that lets Init skip reloading the table and prefab when the set is unchanged.
	/// </summary>
	static string currentSetName;
	private static string resourceRoot = "Assets/Allies/";

	public static void Init(string setName){
		if (setName != currentSetName) {
			currentSetName = setName;	
			lib = LoadData.IA (setName, "Allies");
			goLifeBar = Resources.Load (resourceRoot + setName + "/LifeBar") as GameObject;
		}
		all = new List<SD_IA> ();
	}
	
	/// <summary>
	/// Creates the entry if needed, then puts it straight into play: parks it under the allies
	/// stock, initialises it on the ground plane, counts it in stats, applies game data and
	/// registers its area.
	/// </summary>
	public static void InstantNew (int type, Vector3 position, byte level){
		if (all == null) { all = new List<SD_IA>(); }
		SD_IA ia = Add (type, position, level);		

		ia.tr.parent = ObjectList.goAlliesStock.transform;
		// The y coordinate is forced to 0 so the structure sits on the ground whatever height it
		// was spawned at.
		ia.InitNew(new Vector3(ia.go.transform.position.x, 0, ia.go.transform.position.z));
		StatsManager.Allie(ia.type, true);
		ia.SetGameData ();
	
		AreaManager.Set(ia);
		// The minimap is updated only once its texture exists, so this also works before the map
		// is ready.
		if(GUI_MiniMap.texMap){ GUI_MiniMap.SetAllie(ia.goPosition, ia.size); }
	}
	
	public static void NewFromSave(SD_IA _ia){
		SD_IA ia = Add (_ia.type, _ia.goPosition, _ia.level);
		ValidNew (ia);
	}
	
	/// <summary>
	/// Scans all in order for the first entry of this type whose game object is inactive. With two
	/// type-1 entries, the first active and the second inactive, the second is reused. Otherwise
	/// New clones a template and appends it. Init must have run first, because a null all throws
	/// here.
	/// </summary>
	public static SD_IA Add(int type, Vector3 position, byte level){		
		SD_IA ia = null;
		foreach (SD_IA allie in all) {
			if (allie.type == type && !allie.go.activeSelf) {
				ia = allie;
				break ;
			}
		}
		
		if (ia == null) { ia = New(type) ; }
		ia.SetAsNew (position);
		
		Init (ia,level);
		lastIA = ia;
		
		return ia;
	}
	
	/// <summary>
	/// Copies the template's stats into a fresh entry that shares the template's material; a seek
	/// component is created only when the template has one.
	/// </summary>
	private static SD_IA New(int type){
		// Life
		SD_IA_Life life = new SD_IA_Life(){
			valueDefault =  lib [type].life.valueDefault,
		};
		
		// IA
		SD_IA ia = new SD_IA(){
			isAllie = true,
			name = lib[type].name,
			type = lib[type].type,	
			priceDefault = lib[type].priceDefault,
			energyDefault = lib[type].energyDefault,
			lightRadius = lib[type].lightRadius,
			life = life,			
			radiusEnemyIA = lib[type].radiusEnemyIA,
			moveSpeed = lib[type].moveSpeed,
			attackPowerDefault = lib[type].attackPowerDefault,
			attackSpeed = lib[type].attackSpeed,
			attackDelay = lib[type].attackDelay,
			size = lib[type].size,			
			structure = new SD_IA_Structure(),
			mat = lib[type].mat,
		};
		
		// Seek
		if(lib[type].seek != null){
			ia.seek = new SD_IA_Seek(){
				radiusDefault = lib[type].seek.radiusDefault,
			};
		}
		
		// This must run before all.Add because it uses all.Count as the new entry's index. That
		// keeps the index equal to the entry's list position.
		NewGoWithLifeBar(ia);
		all.Add (ia);
		
		return ia;
	}
	/// <summary>
	/// Reactivates the object and clears the death flag and target, so a reused entry starts clean.
	/// </summary>
	private static void Init (SD_IA ia, byte level){
		ia.go.SetActive (true);
		ia.isDead = false;
		ia.level = level;
		ia.target = null;
		
		SetExtraParts(ia);
		
		// Display Range seek radius
		if (MenuAssetSelect.areaRange != null) {			
			// The range indicator is scaled on x and z to the seek radius; units without seek hide
			// it instead.
			if (ia.seek != null) {
				if (MenuAssetSelect.areaRange.tr) {
					MenuAssetSelect.areaRange.tr.localScale = new Vector3 (ia.seek.radiusDefault, 1, ia.seek.radiusDefault);
				}
			} else {
				MenuAssetSelect.areaRange.State(false);
			}
		}

		// Random rotation
		if (ia.type != 0) {
			// Every type except 0 gets a random yaw.
			ia.go.transform.eulerAngles = new Vector3 (0, Map.RandomRotation(), 0);
		}		
	}
	private static void SetExtraParts(SD_IA ia){
		if (ia.type == 2) {
			ia.coefCash = 1;
		}
	}
	
	/// <summary>
	/// Instantiates a clone of the template prefab and its own life bar; the bar's visibility
	/// follows LifeBarManager.state.
	/// </summary>
	private static void NewGoWithLifeBar(SD_IA ia){
		ia.Init(Instantiate(lib[ia.type].go) as GameObject, (short)all.Count);
		ia.life.Init(Instantiate(goLifeBar) as GameObject, ia);		
		ia.life.go.SetActive(LifeBarManager.state);
	}
	
	/// <summary>
	/// Commits a previewed placement: it applies level and game data, flattens y to 0, records
	/// stats, ends drop mode and hides the range indicator, activates the entry, registers its area
	/// and ground, and lights the area around types 0 and 1 using lightRadius.
	/// </summary>
	public static void ValidNew (SD_IA ia){
		ia.SetLevel (ia.level);
		ia.SetGameData ();
		
		ia.SetAsNew(new Vector3 (ia.go.transform.position.x, 0, ia.go.transform.position.z));
		StatsManager.Allie(ia.type, true);

		AppRun.canDropAsset = false;
		MenuAssetSelect.areaRange.State(false);
		ia.SetActive();
		AreaManager.Set(ia);
		Map.SetGround (false, ia.goPosition, ia.size);
		
		if(ia.type == 0 || ia.type == 1){
			DarkArea.EditArea(true, ia.goPosition, ia.lightRadius);
		}

		Sfx.Play("StructureAdded");
	}
	/// <summary>
	/// The cast to bool uses Unity's check for a destroyed object, so a destroyed preview is
	/// skipped; drop mode ends either way.
	/// </summary>
	public static void CancelNew (SD_IA ia){
		if ((bool)ia.go) {
			ia.go.transform.parent = ObjectList.goAlliesStock.transform;
			ia.go.SendMessage("State",false);
		}
		AppRun.canDropAsset = false;	
	}
	
	/// <summary>
	/// AreaManager is reset even when all is null, so this is safe to call before any Init.
	/// </summary>
	public static void Reset(){
		if (all != null) {
			foreach (SD_IA ia in all) {
				DestroyImmediate (ia.go);
			}
			all = new List<SD_IA>();
		}
		AreaManager.Reset();
	}
}
