/*
 * Plays background music through one looping AudioSource kept in a static field and shared by
 * every method. Start must run before the others, because all of them except Volume use
 * audioSource without a null check.
 */
using UnityEngine;

public class Bgm : MonoBehaviour {
	
	static AudioClip mainMenu;
	static AudioClip inGame;

	static string currentSetName;

	static GameObject go;

	public static AudioSource audioSource;

	public static void Start(){
		go = new GameObject ("_Bgm");
		go.transform.parent = ObjectList.goSoundStock.transform;		
		audioSource = go.AddComponent<AudioSource> ();
		audioSource.volume = PlayerPref.LoadBgmVolume();
		audioSource.loop = true;
	}
	
	/// <summary>
	/// Reloads the two clips only when the set name changes, so repeated calls with the same name
	/// do no loading.
	/// </summary>
	public static void Init(string setName){
		if(setName != currentSetName){
			currentSetName = setName;
			string path = "Sound/"+setName+"/";
			
			mainMenu = Resources.Load (path+"BGM_Menu") as AudioClip;
			inGame = Resources.Load (path+"BGM_InGame") as AudioClip;
		}
	}
	
	public static void Play(AudioClip audioClip){
		audioSource.clip = audioClip;
		audioSource.Play();
	}
	
	public static void MainMenu(){
		audioSource.clip = Music.Load(Music.all[1]);
        audioSource.volume = PlayerPref.LoadBgmVolume();
		audioSource.Play();
	}
	
	public static void InGame(){
		audioSource.clip = Music.Load(Music.all[0]);
		audioSource.Play();
	}

	/// <summary>
	/// Each call moves the volume by 0.01 per unit of timeScale, so at timeScale 1 a fade between 0
	/// and 1 takes about 100 calls.
	/// </summary>
	public static void CrossfadeIn(){
		if (audioSource.volume < GUI_MenuOptions.sliderVolumeMusic.percent)				
			audioSource.volume += (Time.timeScale * 0.01f);
	}
	
	public static void CrossfadeOut(){
		if (audioSource.volume > 0)				
			audioSource.volume -= (Time.timeScale * 0.01f);
	}

	public static void Volume(float value){
		if(audioSource)audioSource.volume = value;
	}
}
