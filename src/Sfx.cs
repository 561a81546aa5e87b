/*
 * Loads a named set of sound effects and plays them by name. Each effect gets its own GameObject
 * and AudioSource under the shared sound stock object. Init must run before Play, which iterates
 * the list without a null check. Start applies the saved volume only if the list already exists.
 */
using UnityEngine;
using System.Collections.Generic;

public class Sfx : MonoBehaviour {

	static List<SD_Sfx> all;

	static AudioClip structureAdded;
	static AudioClip structureLvlUp;
	static AudioClip structureSold;
	static AudioClip structureDestroyed;
	static AudioClip structureMove;
	static AudioClip towerRifleShoot;
	static AudioClip towerRifleProjectileImpact;
	static AudioClip towerRocketShoot;
	static AudioClip towerRocketProjectileExplosion;
	static AudioClip mobDeathA;
	static AudioClip mobDeathB;
	static AudioClip mobDeathC;
	static AudioClip mobPunchA;
	static AudioClip mobPunchB;
	static AudioClip mobPunchC;
	static AudioClip mobPunchD;
	static AudioClip menuSlideA;
	static AudioClip menuAllieClick;

	static string currentSetName;

	public static void Start(){
		Volume(PlayerPref.LoadSfxVolume());
	}

	/// <summary>
	/// Each entry has a separate source, so different effects can overlap while one effect cannot
	/// overlap itself. The starting volume comes from the effects slider, not from the saved prefs.
	/// </summary>
	static SD_Sfx NewSource(string name, string source){//Create a new _sound in Sfx.all List
		
		SD_Sfx add = new SD_Sfx{
			name 		= name,
			go			= new GameObject(name),
			audioClip	= Resources.Load(source) as AudioClip
		};
		
		add.audioSource 			= add.go.AddComponent<AudioSource>();
		add.audioSource.clip		= add.audioClip;
		add.audioSource.volume		= GUI_MenuOptions.sliderVolumeEffect.percent;
		add.go.transform.parent 	= ObjectList.goSoundStock.transform;
		
		return(add);
	}

	public static void Init(string setName){

		// Calling again with the same set name keeps the existing list; a new name builds a fresh
		// one.
		if(setName != currentSetName){
			currentSetName = setName;
			all = new List<SD_Sfx>();

			string path = "Sound/"+setName+"/SFX/";

			all.Add(NewSource("StructureAdded", 		path+"SFX_AssetAdd_A001"));
			all.Add(NewSource("StructureLvlUp", 		path+"SFX_AssetLvlUp_A001"));
			all.Add(NewSource("StructureSold", 			path+"SFX_AssetSell_A001"));
			all.Add(NewSource("StructureDestroyed", 	path+"SFX_Explosion_A003"));
			// Play matches names exactly, so callers must pass the name as it is registered here,
			// "StructuveMove".
			all.Add(NewSource("StructuveMove", 			path+"SFX_AssetMove_A001"));

			all.Add(NewSource("TowerRifleShoot", 				path+"SFX_Arrow_A002"));
			all.Add(NewSource("TowerRifleProjectileImpact",		path+"SFX_BloodImpact_B001"));
			all.Add(NewSource("TowerRocketShoot",				path+"SFX_RocketLaunch_B002"));
			all.Add(NewSource("TowerRocketProjectileExplosion", path+"SFX_RocketExplosion_A003"));

			all.Add(NewSource("MobDeathA", 				path+"SFX_CreatureDeath_A001"));
			all.Add(NewSource("MobDeathB", 				path+"SFX_CreatureDeath_A002"));
			all.Add(NewSource("MobDeathC", 				path+"SFX_CreatureDeath_A002"));
			
			all.Add(NewSource("MobPunchA", 				path+"SFX_CreaturePunch_A001"));
			all.Add(NewSource("MobPunchB", 				path+"SFX_CreaturePunch_A002"));
			all.Add(NewSource("MobPunchC", 				path+"SFX_CreaturePunch_A003"));
			all.Add(NewSource("MobPunchD", 				path+"SFX_CreaturePunch_A004"));

			all.Add(NewSource("MenuSlideA", 			path+"SFX_MenuSlide_A001"));
			all.Add(NewSource("MenuAllieClick", 		path+"SFX_MenuAllie_A001"));
		}
	}

	public static bool Play(string name){

		// Linear search; the first entry with a matching name wins.
		foreach(SD_Sfx s in all){//PLay the sound according to its "name"
			if(s.name == name){
				// A sound that is already playing is not restarted, yet the call still returns
				// true. False means no entry has that name.
				if(!s.audioSource.isPlaying) s.audioSource.Play();
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Does nothing before Init; sources created later take their volume from the slider value that
	/// NewSource reads, not from this argument.
	/// </summary>
	public static void Volume(float _value){
		if(all != null)
			foreach(SD_Sfx s in all)s.audioSource.volume = _value;
	}
}
