/*
 * Pools enemy units built from a data table, in the same way as the allies pool. Init loads
 * templates once per set name, clears freeze and gives all a new empty list. Add counts every
 * spawn and reuses an inactive entry of the same type or creates one, and Init then rescales life
 * by the current wave. KillAll, Stats and Reset act on the whole pool, and Reset sets all to null,
 * so Init must run again before the next Add.
 */
using UnityEngine;
using System.Collections.Generic;

public class Enemies : MonoBehaviour {
	#region Value
	public static List<SD_IA> lib;
	public static List<SD_IA> all;	
	static GameObject goLifeBar;
	static int i;
	/// <summary>
	/// Toggled by the debug button and cleared on each Init.
	/// </summary>
	public static bool freeze;
	static string currentSetName;
	private static string resourceRoot = "Assets/Enemies/";
	#endregion
	
	public static void Init(string setName){
		freeze = false;
		if (setName != currentSetName) {
			currentSetName = setName;
			lib = LoadData.IA(setName, "Enemies");
			goLifeBar = Resources.Load (resourceRoot + setName + "/LifeBar") as GameObject;
		}
		all = new List<SD_IA> ();
	}
	
	#region Other
	public static void NewFromSave(SD_IA ia){
		Add(ia.type, ia.goPosition, ia.goEulerRotation).SetActive();
	}
	
	/// <summary>
	/// mobTotal grows on every call, whether the entry is reused or new. Reuse needs state false
	/// and an inactive game object. Position and rotation are set before Init activates the object.
	/// </summary>
	public static SD_IA Add(byte type, Vector3 position, Vector3 eulerAngle){	
		SD_IA ia = null;
		// Retrieve a deactivated enemy
		Game.datas.mobTotal ++;
		foreach(SD_IA _ia in all){
			if(!_ia.state && !_ia.go.activeSelf && _ia.type == type){
				ia = _ia;
				break;
			}
		}

		if(ia == null){					
			ia = New(type);
		}

		ia.go.transform.position = position;
		ia.go.transform.eulerAngles = eulerAngle;
		Init (ia);
		ia.goShadow.SetActive(GUI_MenuOptions.checkboxShadowShow.state);
		
		return ia;
	}
	/// <summary>
	/// Builds seek from the template without a null check, so every enemy template needs a seek
	/// radius above 0; LoadData leaves seek null at 0. The index is all.Count before the append, so
	/// it matches the list position.
	/// </summary>
	public static SD_IA New (byte type){
		// IA
		SD_IA ia = new SD_IA(){
			name = lib [type].name,
			type = type,
			level = 1,
			attackDelay = lib[type].attackDelay,
			seek = new SD_IA_Seek(){
				radiusDefault = lib[type].seek.radiusDefault,
			},
			index = (short)all.Count,
			size = lib [type].size,			
			mobile = new SD_IA_Mobile(),
			life = new SD_IA_Life(){
				valueDefault = lib[type].life.valueDefault,
			},
			mat = lib [type].mat,
			goMarker = Instantiate(GUI_MiniMap.goMarkerEnemy) as GameObject,
			goShadow = Instantiate(ShadowManager.go) as GameObject,
		};
		ia.goMarker.GetComponent<MeshRenderer> ().material = GUI_MiniMap.matMarkerEnemy;
				
		ia.Init(Instantiate(lib[ia.type].go) as GameObject, (short)all.Count);
		ia.life.Init(Instantiate(goLifeBar) as GameObject, ia);
		// The life bar starts with the same rotation as the unit.
		ia.life.tr.eulerAngles = ia.tr.eulerAngles;
		ia.life.go.SetActive(LifeBarManager.state);
		all.Add (ia);
		
		return ia;
	}
	static private void Init (SD_IA ia){
		//IA
		ia.state = true;
		ia.isDead = false;
		// Life scales with the wave as template × waveCount × 0.25, truncated to short. With a
		// template of 100, wave 6 gives 150, wave 1 gives 25 and wave 0 gives 0.
		ia.life.valueDefault = (short)(lib[ia.type].life.valueDefault * (Game.datas.waveCount * 0.25f));
		// Combat and speed stats are copied again from the template on each spawn, so nothing
		// changed on an earlier life carries over.
		ia.attackPowerDefault = lib[ia.type].attackPowerDefault;
		ia.attackSpeed = lib[ia.type].attackSpeed;
		ia.moveSpeed = lib[ia.type].moveSpeed;
		// Seek
		ia.seek.Reset();
		// Others
		ia.state = true;
		ia.go.SetActive (true);
		
		ia.target = null;
		ia.isDead = false;			
		ia.goCollider.enabled = true;		
		ia.SetActive();
	}
	
	/// <summary>
	/// Deals 1000 damage with no source to each living entry; an entry with more life than that
	/// survives.
	/// </summary>
	public static void KillAll(){		
		foreach(SD_IA ia in all){
			if(!ia.isDead){
				ia.SetDamage(1000, null);
			}
		}
	}
	
	/// <summary>
	/// Types 0 to 4 each add to their own counter; any other type only changes the shared totals.
	/// Every call adds one to mobKilled and takes one from mobActive.
	/// </summary>
	public static void Stats(int type, bool state){
		if(type == 0){
			Game.datas.mobMini ++;
		}else if(type == 1){
			Game.datas.mobSmall ++;
		}else if(type == 2){
			Game.datas.mobMedium ++;
		}else if(type == 3){
			Game.datas.mobBig ++;
		}else if(type == 4){
			Game.datas.smobDekai ++;
		}
		Game.datas.mobKilled ++;	
		Game.datas.mobActive --;
	}
	
	public static void Reset(){
		if (all != null) {
			foreach (SD_IA ia in all) {
				DestroyImmediate (ia.go);
			}
			all = null;
		}
	}
	#endregion
}
