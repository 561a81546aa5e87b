/*
 * Runs a rain storm. Start builds an SD_Weather with a collider, rain and thunder sounds and child
 * effects, then shuts everything off. State(true) turns effects on, enables updates and places the
 * storm at a random point in the level. While active it drifts forward, plays thunder with a flash
 * every 10 to 14 seconds of game time, and turns back toward the centre when more than 15 units
 * out. State(false) stops particle looping and fades both sounds over 5 seconds before InstantOff.
 */
using UnityEngine;

public class ComponentIA_Weather_Rain : MonoBehaviour {
	AudioSource sfxThunder;
	public GameObject goFlash;
	public GameObject goCloud, goDrop, goSplashCircle;
	ParticleSystem fxCloud, fxDrop, fxSplashCircle;
	/// <summary>
	/// Game times of the next thunder clap and of the end of the fade-out.
	/// </summary>
	float nextThunder, timeStop;
	bool toDoEnd;
	SD_Weather weather;
	void Start () {
		weather = new SD_Weather();
		weather.go = gameObject;
		weather.speed = 1;
		weather.damage = 4;
		weather.audioSource = GameObject.Find(gameObject.name + "/SFX_Rain").GetComponent<AudioSource> ();
		weather.Init();
		weather.collider.center = new Vector3(0f, 0f, -3f);
		weather.collider.radius = 3f;
		sfxThunder = GameObject.Find(gameObject.name + "/SFX_Thunder").GetComponent<AudioSource> ();
		goFlash = GameObject.Find(gameObject.name + "/FX_Flash");
		goCloud = GameObject.Find(gameObject.name + "/FX_Cloud");
		goDrop = GameObject.Find(gameObject.name +"/FX_Drop");
		goSplashCircle = GameObject.Find(gameObject.name +"/FX_SplashCircle");
		fxCloud = goCloud.GetComponent<ParticleSystem>();
		fxDrop = goDrop.GetComponent<ParticleSystem>();
		fxSplashCircle = goSplashCircle.GetComponent<ParticleSystem>();
		InstantOff();
	}
	void Update () {
		if(toDoEnd){
			// Both volumes fall by 0.2 per second, so from 1 they reach 0 after 5 s, matching
			// timeStop.
			float clc = Time.deltaTime*0.2f;
			weather.audioSource.volume -= clc;
			sfxThunder.volume -= clc;
			if(Game.datas.duration > timeStop)InstantOff();
		}else{
			transform.Translate(0f, 0f, Time.deltaTime*weather.speed);
			// nextThunder is only set below, starting at 0, so thunder plays on the first active
			// frame whose game time passes its last value.
			if(Game.datas.duration > nextThunder){
				sfxThunder.Play();
				goFlash.SetActive(false);
				goFlash.SetActive(true);
				// The integer Random.Range excludes its maximum, so the gap is 10 to 14 whole
				// seconds.
				nextThunder = Game.datas.duration+ Random.Range(10, 15);
			}
			float distance = VELDANIA.Vector.Distance.TwoVectors(Vector3.zero, transform.position);
			// Beyond 15 units from the origin it faces a random point near the centre, -5 to 4 on
			// each axis with integer Range.
			if(distance > 15){
				transform.LookAt(new Vector3(Random.Range(-5, 5), 0f, Random.Range(-5, 5)));
			}
		}
	}
	void OnTriggerEnter(Collider collider){
		WeatherManager.OnTriggerEnter(weather, collider);
	}
	/// <summary>
	/// Loop flags follow state, so turning off lets current particle cycles finish; only turning on
	/// resets volumes to 1 and reactivates the effect objects.
	/// </summary>
	void EffectState(bool state){
		fxCloud.loop = state;
		fxDrop.loop = state;
		fxSplashCircle.loop = state;
		weather.collider.enabled = state;
		if(state){
			weather.audioSource.enabled = state;
			sfxThunder.enabled = state;
			weather.audioSource.volume = 1;
			sfxThunder.volume = 1;
			goCloud.SetActive(false);
			goCloud.SetActive(true);
			goDrop.SetActive(false);
			goDrop.SetActive(true);
			goSplashCircle.SetActive(false);
			goSplashCircle.SetActive(true);
		}
	}
	public void InstantOff(){
		EffectState(false);
		goCloud.SetActive(false);
		goDrop.SetActive(false);
		goFlash.SetActive(false);
		goSplashCircle.SetActive(false);
		weather.audioSource.enabled = false;
		sfxThunder.enabled = false;
		// Game.datas can be null when this runs from Start, hence the check.
		if(Game.datas != null) Game.datas.isRain = false;
		WeatherEventRain.isActive = false;
		toDoEnd = false;
		enabled = false;
	}
	public void State(bool state){
		EffectState(state);
		if(state){
			enabled = true;
			transform.position = new Vector3(Random.Range(-Game.datas.levelSize.x/2, Game.datas.levelSize.x/2), 0, Random.Range(-Game.datas.levelSize.y/2, Game.datas.levelSize.y/2) );
		}else {
			// The fade lasts 5 s of game time, after which Update calls InstantOff.
			timeStop = Game.datas.duration + 5f;
			toDoEnd = true;
		}
	}
}
