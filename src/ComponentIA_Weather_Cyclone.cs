/*
 * Runs a cyclone weather event. Start builds an SD_Weather with a collider, a sound and child
 * particle objects, then switches everything off. State(true) places the cyclone at a random point
 * in the level and fades it in; State(false) stops emission and fades it out, after which
 * InstantOff hides all parts and disables the component. While enabled it drifts forward and spins
 * its mesh, applying weather.Rotation once no fade is running; trigger contacts go to
 * WeatherManager.
 */
using UnityEngine;

public class ComponentIA_Weather_Cyclone : MonoBehaviour
{
	public GameObject goCyclone;
	GameObject goCloud, goDrop, goSplash;
	public Material matCyclone;
	ParticleSystem fxCloud, fxDrop, fxSplash;
	public bool toDoEnd, toDoBegin;
	SD_Weather weather;
	/// <summary>
	/// Fade progress from 0 toward 1, driving both audio volume and material alpha.
	/// </summary>
	public float progression;
	void Start () {
		weather = new SD_Weather();
		weather.go = gameObject;
		weather.speed = 1;
		weather.damage = 4;
		weather.coefSpeedRotation = 0.1f;
		weather.audioSource = GameObject.Find(gameObject.name +"/SFX_Cyclone").GetComponent<AudioSource> ();
		weather.Init();
		weather.collider.center = new Vector3(0f, 0f, -3f);
		weather.collider.radius = 3f;
		goCloud = GameObject.Find(gameObject.name +"/FX_Cloud");
		goDrop = GameObject.Find(gameObject.name +"/FX_Drop");
		goSplash = GameObject.Find(gameObject.name +"/FX_Splash");
		goCyclone = GameObject.Find(gameObject.name +"/WTH_Cyclone_A");

		matCyclone = goCyclone.renderer.material;
		// Alpha starts at 0 so the cyclone stays invisible until a fade-in raises it.
		matCyclone.SetColor("_Color", new Color(1,1,1,0) );

		fxCloud = goCloud.GetComponent<ParticleSystem>();
		fxDrop = goDrop.GetComponent<ParticleSystem>();
		fxSplash = goSplash.GetComponent<ParticleSystem>();
		InstantOff();
	}
	void Update () {
		transform.Translate(0f, 0f, Time.deltaTime*weather.speed);
		goCyclone.transform.Rotate(0f, Time.deltaTime*50f, 0f);
		if(toDoBegin){
			// At 0.3 per second the fade-in takes about 3.3 s; the fade-out below, at 0.2 per
			// second, takes 5 s.
			progression += Time.deltaTime*0.3f;
			if(CrossFad(true, progression))toDoBegin = false;
		}else if(toDoEnd){
			progression += Time.deltaTime*0.2f;
			if(CrossFad(false, progression))InstantOff();
		}else weather.Rotation();
	}
	void OnTriggerEnter(Collider collider){
		WeatherManager.OnTriggerEnter(weather, collider);
	}
	/// <summary>
	/// Sets volume and alpha from progress: way true uses progress directly, false uses 1 minus
	/// progress, so 0.4 gives 0.4 fading in and 0.6 fading out. Returns true once progress reaches
	/// 1.
	/// </summary>
	bool CrossFad(bool way, float _progress){
		float progressSFX;
		float progressFX;
		if(way) {
			progressSFX = 1f * _progress;
			progressFX = 1f * _progress;
		}else{
			progressSFX = Mathf.Lerp(1f, 0f, _progress);
			progressFX = Mathf.Lerp(1f, 0f, _progress);
		}
		weather.audioSource.volume = progressSFX;
		matCyclone.SetColor("_Color", new Color(1,1,1, progressFX));
		if(_progress >= 1) return true;
		else return false;
	}
	/// <summary>
	/// The collider follows state; only turning on sets emission rates, enables audio and switches
	/// each effect object off and on again to re-run its activation.
	/// </summary>
	void EffectState(bool state){
		weather.collider.enabled = state;
		if(state){
			fxCloud.emissionRate = 5;
			fxDrop.emissionRate = 20;
			fxSplash.emissionRate = 1;
			weather.audioSource.enabled = state;
			goCyclone.SetActive(true);
			goCloud.SetActive(false);
			goCloud.SetActive(true);
			goDrop.SetActive(false);
			goDrop.SetActive(true);
			goSplash.SetActive(false);
			goSplash.SetActive(true);
		}
	}
	/// <summary>
	/// Immediate shutdown, used at Start and when a fade-out completes: hides every part, silences
	/// audio, clears the cyclone flags and disables this component so Update stops.
	/// </summary>
	public void InstantOff(){
		EffectState(false);
		goCloud.SetActive(false);
		goDrop.SetActive(false);
		goSplash.SetActive(false);
		goCyclone.SetActive(false);
		weather.audioSource.enabled = false;
		// Game.datas can be null when this runs from Start, hence the check.
		if(Game.datas != null) Game.datas.isCyclone = false;
		WeatherEventCyclone.isActive = false;
		toDoEnd = false;
		enabled = false;
	}
	void State(bool state){
		EffectState(state);
		if(state){
			progression = 0;
			enabled = true;
			// Picks a point in a level rectangle centred on the origin, with levelSize.y along z;
			// a size of 20 by 10 gives x in -10..10 and z in -5..5.
			transform.position = new Vector3(Random.Range(-Game.datas.levelSize.x/2, Game.datas.levelSize.x/2), 0, Random.Range(-Game.datas.levelSize.y/2, Game.datas.levelSize.y/2) );
		}else{
			fxCloud.emissionRate = 0;
			fxDrop.emissionRate = 0;
			fxSplash.emissionRate = 0;
			progression = 0;
		}
		// Exactly one flag ends up true, so Update fades in after State(true) and out after
		// State(false).
		toDoEnd = !state;
		toDoBegin = state;
	}
}
