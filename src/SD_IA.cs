/*
 * Holds the runtime record of one unit or building on either side: its stats, scene objects and
 * optional seek, mobile and structure parts, and it drives their life cycle. Init builds the
 * collider and wires the parts once; InitNew or SetActive then applies the level's stats, refills
 * life and enables each present part. SetDamage and EditLife lower life until DeathStart runs, and
 * DeathStart ends with State(false). LevelUp removes the old level's cash and energy share before
 * SetLevel and SetGameData apply the new one, and State(false) removes that share again when an
 * ally dies. Game.datas.duration is the shared clock for recovery and attack timing.
 */
using UnityEngine;
using System.Collections.Generic;
using SAMA;

public class SD_IA 
{
	// ----------------------------------------------
	// Type : the values of type that TouchSelection_Asset tells apart
	// ----------------------------------------------
	public static class Type
	{
		public const byte player = 0;
		public const byte structure = 2;
		public const byte special = 3;
		public const byte tower = 4;
		public const byte mobile = 5;
	}
	
	public bool										isAllie;
	public bool										isDead;
	public string									name;
	public byte										type;
	public byte										level;
	public byte										levelMax										= 4;
	public short									index;
	public short									price;
	public short									priceDefault;
	public short									energyDefault;
	public short									energy;
	public byte										lightRadius;
	public byte										radiusEnemyIA;
	public float									moveSpeed;
	public byte										attackPowerDefault;
	public byte										attackPower;
	public byte										attackSpeed;
	public float									attackDelay;
	public byte										defense;
	public byte										size;
	/// <summary>
	/// Cash slots this building adds; SetGameData sets it to the level so that LevelUp and
	/// State(false) can later subtract exactly what was added.
	/// </summary>
	public byte										coefCash;
	/// <summary>
	/// Recovery adds a life point only after more than delayRecovery seconds of Game.datas.duration
	/// have passed since this time.
	/// </summary>
	public float									lastRecovery;
	public float									delayRecovery									= 2F;
	public float									lastAttack;
	/// <summary>
	/// Game time before which a mobile may not start its next attack; SD_IA_Mobile sets it after
	/// each hit.
	/// </summary>
	public float									nextTimeAttack;
	/// <summary>
	/// True while the object is in play; the killing hit in SetDamage and SD_IA_Mobile.DeathEnd
	/// clear it.
	/// </summary>
	public bool										state;
	public GameObject								go;
	public Transform 								tr;
	public BoxCollider 								goCollider;
	public Vector3 									goPosition;
	public Vector3 									goEulerRotation;
	public Material									mat;
	public GameObject								goSub;
	public GameObject								goShadow;
	public GameObject								goMarker;
	public List<SAMA_MeshInfo>						meshInfo;
	public SD_IA_Life								life											= new SD_IA_Life();
	public SD_IA_Seek								seek;
	public SD_IA 									target;
	public SD_IA_Mobile								mobile;
	public SD_IA_Structure							structure;
	public bool										sfxPlayed;
	
	
	// ----------------------------------------------
	// Init()
	// ----------------------------------------------
	public void Init(GameObject _go, short _index)
	{		
		index									= _index;
		go										= _go;
		// The index goes into the name, so index 12 with name "Guard" gives "12 - Guard".
		go.name 								= index +" - "+ name;
		tr 										= go.transform;
		meshInfo								= ModelStructure.Info.GetMeshInfos (go);
		// A flat trigger box, size by size on the ground and 0.1 high, is added but kept disabled
		// until SetActive, so a stocked object takes no trigger contacts.
		goCollider 								= go.AddComponent<BoxCollider>();
		goCollider.isTrigger 					= true;
		goCollider.center 						= Vector3.zero;
		goCollider.size 						= new Vector3(size, 0.1F, size);
		goCollider.enabled						= false;
		
		// Side decides both the stock parent and the physics layer.
		if(isAllie)
		{
			tr.parent 							= ObjectList.goAlliesStock.transform;
			go.layer							= LayerManager.allie;
		}
		else
		{
			tr.parent 							= ObjectList.goEnemiesStock.transform;
			go.layer							= LayerManager.enemy;
		}
		
		// Shadow
		if(goShadow)
		{
			goShadow.transform.parent 			= tr;
			// The shadow sits 0.01 above the unit's origin and the marker 1 unit above it.
			goShadow.transform.localPosition 	= new Vector3(0F, 0.01F, 0F);
		}
		
		// Marker
		if(goMarker)
		{
			goMarker.transform.parent 			= tr;			
			goMarker.transform.localPosition 	= new Vector3(0F, 1F, 0F);
			goMarker.transform.localEulerAngles	= Vector3.zero;
			goMarker.SetActive(true);
		}
		
		// Each present part gets this record as owner; the structure builds its tower and weapon
		// here.
		if(structure != null) structure.Init(this);		
		if(mobile != null) mobile.Init(this);
		if(seek != null) seek.Init(this);
	}
	
	
	// ----------------------------------------------
	// SetAsNew()
	// ----------------------------------------------
	public void SetAsNew(Vector3 pos)
	{		
		// Places and shows the object without calling SetActive: the collider stays disabled, the
		// seek trigger is switched off and the stats are not recomputed.
		goPosition 								= pos;
		tr.position								= pos;
		go.SetActive(true);
		
		// Shadow
		if(goShadow)
		{
			// Shadow visibility follows the options checkbox each time the object is placed.
			goShadow.SetActive(GUI_MenuOptions.checkboxShadowShow.state);
		}
		if(seek != null)seek.State(false);
	}
	
	
	// ----------------------------------------------
	// InitNew()
	// ----------------------------------------------
	public void InitNew(Vector3 pos)
	{		
		// Unlike SetAsNew, this goes through SetActive, so stats, life and every present part are
		// reset.
		goPosition 								= pos;
		tr.position								= goPosition;
		SetActive();
	}
	
	
	// ----------------------------------------------
	// SetActive()
	// ----------------------------------------------
	public void SetActive()
	{
		// Recomputes the stats from the stored level, which also refills life to the new maximum.
		SetLevel(level);
		
		// MiniMap
		if(isAllie && GUI_MiniMap.texMap) GUI_MiniMap.SetAllie(goPosition, size);
		
		
		// Collider
		if(goCollider) goCollider.enabled		= true;
		if(seek != null) seek.State(true);			
		if(life != null) life.Reset();	
		if(mobile != null) mobile.State(true);  
        if (structure != null) structure.State(true);			
		
		// Set meshes default material
		foreach (SAMA_MeshInfo meshInfo in meshInfo) 
		{
			// Restores each mesh's default material.
			meshInfo.SetMaterialDefault ();
		}
		isDead 									= false;
		state 									= true;
		go.SetActive(true);
	}
	
	
	
	// ----------------------------------------------
	// EditLife()
	// ----------------------------------------------
	public void EditLife(short _value)
	{		
		// The value is added as given, so a negative value harms and a positive one heals; death
		// starts only the first time life reaches zero or less while not already dead.
		life.valueCurrent 						+= _value;
		
		if(life.valueCurrent <= 0 && !isDead) 
		{
			DeathStart();
		}
	}
	
	
	// ----------------------------------------------
	// DeathStart()
	// ----------------------------------------------
	public void DeathStart()
	{
		// Clearing the target and setting isDead first means later hits, which test isDead, do not
		// start a second death.
		target = null;
		isDead									= true;
		
		if(goShadow) goShadow.SetActive(false);
		
		// Structure
		if(structure != null)
		{
			// A destroyed structure hands its ground area back to the map, and type 0 gets the
			// larger explosion effect.
			Map.SetGround(true, goPosition, size);
			
			Sfx.Play("StructureDestroyed");
			if(type == 0)
				EffectsManager.Request("Explosion_A_Mega", goPosition);
			else
				EffectsManager.Request("Explosion_A", goPosition);
			go.SetActive(false);		
			structure.State(false);
			go.SetActive(false);
			
            if (type == 1)
            {
                DarkArea.SetAllLights();
            }
        }
			
		// Mobile
		else if(mobile != null)
		{
			// Effect
			EffectsManager.Request("Blood_A", tr.position + new Vector3(0F, 0.5F, 0F)).transform.eulerAngles = tr.eulerAngles;
			// The mobile's object is not hidden here, so its death animation can play; hiding it
			// is left to SD_IA_Mobile.DeathEnd.
			Sfx.Play("MobDeathA");
						
			// Animation
			if(mobile.animation)
			{
				mobile.animation.Play(mobile.animDeath);
			}
			
			mobile.State(false);
		}	
			
		if(isAllie)
		{
			// Lowers the side's count for this type.
			StatsManager.Allie(type, false);
		}
		else
		{
			Enemies.Stats(type, false);
		}
		
		// Undoes the map spot and, for allies, the cash and energy share.
		State(false);
	}
	
	
		
	// ----------------------------------------------
	// SetDamage()
	// ----------------------------------------------
	public bool SetDamage(short damage, GameObject goFrom)
	{
		// Damage counts only while both the attacker and this object are active. Returns true only
		// on the killing hit, and callers use that to call KilledTarget. For example, life 10 with
		// damage 4 leaves 6 and rescales the bar, then damage 7 leaves -1 and returns true.
		if(goFrom != null && go != null && goFrom.activeSelf && go.activeSelf)
		{
			life.valueCurrent 					-= damage;
			if(life.valueCurrent <= 0)
			{
				if(!isDead)
				{
					// Flags are set and the bar is hidden before DeathStart runs.
					isDead 						= true;
					state 						= false;
					life.go.SetActive(false);
					
					// Turns the dying mobile toward the attacker on the ground plane.
					if(mobile != null && mobile.animDeath != null && goFrom != null)
					{
						Vector3 goFromPosition = goFrom.transform.position;
						go.transform.LookAt(new Vector3(goFromPosition.x, 0, goFromPosition.z));						
					}
					
					if(go.activeSelf)
						DeathStart();
					
					if(goCollider)goCollider.enabled = false;
					return true;
				}
			}
			else
			{			
				life.Scale();
			}
		}
		return false;
	}
	
	
	// ----------------------------------------------
	// LevelUp()
	// ----------------------------------------------
	public void LevelUp(int _price)
	{
		// Here energy and coefCash still hold the old level's values, so the next lines undo the
		// old share before SetLevel and SetGameData add the new one. For example, with
		// energyDefault 5 going from level 1 to 2, energyUsed first gets +5 and then -10.
		level						++;
		Game.datas.cash 			-= _price;
		
		if(type == 3)
		{
			Game.datas.energySlot 	-= energy;	
		}
		else
		{
			Game.datas.energyUsed 	+= energy;
		}
		
		if(type == 2)
		{
			Cash.slot			-= coefCash;	
		}
		
		SetLevel(level);
		SetGameData();
	}
	
	
	// ----------------------------------------------
	// SetLevel()
	// ----------------------------------------------
	public void SetLevel(byte level)
	{
		// Defense always equals the level.
		defense						= level;
		
		if(level == 1)
		{
			price					= priceDefault;		
			life.valueMax			= life.valueDefault;
			energy					= energyDefault;
			attackPower				= attackPowerDefault;
			
			if(seek != null) seek.radius = seek.radiusDefault;		
		}
		else
		{
			// Other levels multiply each default by the level. The casts truncate, so an
			// attackPowerDefault of 100 at level 3 gives 300, stored as byte 44. Level 0 also
			// lands here and zeroes the stats.
			price					= (short)(priceDefault * level);		
			life.valueMax			= (short)(life.valueDefault * level);	
			energy					= (short)(energyDefault * level);	
			attackPower				= (byte)(attackPowerDefault * level);
			// The seek radius grows at 80% of the level multiple: radiusDefault 10 at level 3
			// gives (byte)24.
			if(seek != null) seek.radius = (byte)((seek.radiusDefault * level) *0.8F);
		}
		
		// Pushes the new radius into the trigger sphere.
		if(seek != null) seek.Set();
		
		life.valueCurrent			= life.valueMax;
		life.Reset();
	}
	
	
	// ----------------------------------------------
	// SetGameData()
	// ----------------------------------------------
	public void SetGameData()
	{
		// Cash
		if(type == 2)
		{
			// Storing the level in coefCash lets later removal subtract the same amount.
			coefCash				= level;
			Cash.slot				+= level;			
		}
		
		// Energy
		if(type == 3)
		{
			// Type 3 adds to energySlot and every other type subtracts from energyUsed; LevelUp
			// and State(false) apply the opposite signs.
			Game.datas.energySlot	+= energy;	
		}
		else
		{
			Game.datas.energyUsed	-= energy;
		}
	}
	
	
	// ----------------------------------------------
	// Recovery()
	// ----------------------------------------------
	public void Recovery()
	{
		// For example, with duration 10.5 and lastRecovery 8: 2.5 > 2, so one point is added and
		// lastRecovery becomes 10.5.
		if(delayRecovery < (Game.datas.duration - lastRecovery))
		{
			life.valueCurrent		++;
			life.Scale();
			lastRecovery			= Game.datas.duration;
		}
	}
	
	
	// ----------------------------------------------
	// Sell()
	// ----------------------------------------------
	public void Sell(int price)
	{		
		// Refunds the given price, then removes the object through the normal death path.
		Game.datas.cash				+= price;
		DeathStart();		
	}
	
	
	// ----------------------------------------------
	// KilledTarget()
	// ----------------------------------------------
	public void KilledTarget()
	{
		// Re-enabling seek lets the next enemy in range become the target, since
		// SD_IA_Seek.Collide acts only while target is null.
		target							= null;			
		
		if(mobile != null)
		{
			// A mobile with no target turns toward the world origin.
			tr.LookAt(Vector3.zero);
			mobile.isAttacking			= false;
		}
		
		if(seek != null) seek.State(true);
	}
	
	
	// ----------------------------------------------
	// State()
	// ----------------------------------------------
	public void State(bool state)
	{
		// Clearing sfxPlayed lets the next attack play its sound.
		sfxPlayed							= false;
		
		// This branch runs for either value of state: it clears the structure's minimap spot and,
		// for types 0 and 1, disables its light asset.
		if(structure != null)
		{		
			// MiniMap
			if(GUI_MiniMap.texMap) GUI_MiniMap.ResetSpot(goPosition, size);
			
			if(type == 0 || type == 1)
				StructureManager.DisableLightAsset(go, index);
		}
		
		// Allies
		if(isAllie && !state)
		{
			// MiniMap
			if(GUI_MiniMap.texMap) GUI_MiniMap.ResetSpot(goPosition, size);
			
			// Allied removal undoes what SetGameData added, and losing an allied structure of type
			// 0 ends the game.
			if(structure != null)
			{
				if(type == 0) Game.Over();
				if(type == 2) Cash.AddSlot(-coefCash);
					
				if(type == 3)
				{
					Game.datas.energySlot 	-= energy;	// Energy
				}
				else
				{
					Game.datas.energyUsed	+= energy;
				}
			}
		}
	}
}
