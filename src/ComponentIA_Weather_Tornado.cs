/*
 * Drives one tornado effect: it moves forward at a fixed speed, fades its material alpha and audio
 * volume in or out, and spins when it is not fading. Start builds an SD_Weather record with speed,
 * damage and collider settings. It finds the child effect objects by path under this object's
 * name, then calls InstantOff, so the tornado starts hidden with the component off. State(true)
 * puts it at a random place in the level and starts a fade-in. State(false) stops particle
 * emission and starts a fade-out that ends in InstantOff. Trigger hits go to WeatherManager
 * together with the weather record.
 */
using UnityEngine;
using VELDANIA;
using VELDANIA.ModelStructure;
using VELDANIA.Attack;

public class ComponentIA_Weather_Tornado : MonoBehaviour 
{
	public GameObject goTornado;
	private GameObject goDebris;
	private GameObject goGround;
	private GameObject goSand;
	public Material matTornado;
	
	private ParticleSystem fxDebris;
	private ParticleSystem fxGround;
	private ParticleSystem fxSand;
	public bool toDoEnd;
	public bool toDoBegin;
	
	private SD_Weather weather;
	public float progression;
	
	// Use this for initialization
	void Start () 
	{
		weather = new SD_Weather();
		
		weather.go 				= gameObject;
		weather.speed 			= 2.0f;
		weather.damage 			= 15;
		weather.coefSpeedRotation = 0.25f;
		// The children are found by their full hierarchy path, so renaming this object or its
		// children makes Find return null and the GetComponent calls after it throw.
		weather.audioSource 	= GameObject.Find(gameObject.name + "/SFX_Tornado").GetComponent<AudioSource>();
		weather.Init();
		
		weather.collider.center 		= new Vector3(0.0f, 0.0f, -0.5f);
		weather.collider.radius 		= 1.0f;
		
		goDebris = GameObject.Find(gameObject.name + "/FX_Debris");
		goGround = GameObject.Find(gameObject.name + "/FX_Ground");
		goSand = GameObject.Find(gameObject.name + "/FX_Sand");
		goTornado = GameObject.Find(gameObject.name + "/WTH_Tornado_A");
	
		fxDebris = goDebris.GetComponent<ParticleSystem>();
		fxGround = goGround.GetComponent<ParticleSystem>();
		fxSand = goSand.GetComponent<ParticleSystem>();

		matTornado = Render.TransformFromSkinnedMesh(goTornado).renderer.material;
		// The material starts fully transparent, so the fade-in begins from invisible.
		matTornado.SetColor("_Color", new Color(1.0f,1.0f,1.0f,0.0f));
		
		InstantOff();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// move the tornado
		transform.Translate(0.0f, 0.0f, Time.deltaTime * weather.speed);
		
		// At these rates a fade-in takes about 3.3 seconds of scaled time (1/0.3) and a fade-out
		// takes 2 seconds (1/0.5); during either fade the tornado keeps moving but does not
		// rotate.
		if(toDoBegin)
		{
			progression += Time.deltaTime *0.3f;
			if( CrossFad(true, progression) )
				toDoBegin = false;
		}
		else if(toDoEnd)
		{
			progression += Time.deltaTime *0.5f;
			if( CrossFad(false, progression) )
				InstantOff();
		}
		else
		{
			weather.Rotation();
		}
	}

	
	// Trigger an Allie
	void OnTriggerEnter (Collider collider) 
	{
		// Every trigger contact is handed on with this tornado's weather record, which carries its
		// damage value of 15.
		WeatherManager.OnTriggerEnter (weather, collider);
	}
	
	
	// Cross fad In/Out Effects
	bool CrossFad(bool way, float _progress)
	{
		// Fading in uses the progress value directly as alpha and volume, while fading out maps
		// progress 0..1 to 1..0, so 0.25 gives 0.75. The method returns true once progress reaches
		// 1, and the caller then ends the fade.
		float alphaTex;
		float alphaShader;
		
		if(way)
		{
			alphaTex = _progress;
			alphaShader = _progress;
		}
		else
		{
			alphaTex = Mathf.Lerp(1.0f, 0.0f, _progress);
			alphaShader = Mathf.Lerp(1.0f, 0.0f, _progress);
		}
		weather.audioSource.volume = alphaTex;
		matTornado.SetColor("_Color", new Color(1.0f,1.0f,1.0f,alphaShader));

		
		if(_progress >= 1.0f)
			return true;
		else
			return false;
	}
	
	// Fx State
	private void EffectState(bool state)
	{
		// The collider follows the state, but effects and audio are only switched on here;
		// switching off happens through the emission reset in State and through InstantOff.
		weather.collider.enabled = state;
		
		if(state)
		{
			weather.audioSource.enabled = state;
			weather.audioSource.Play();
		
			fxDebris.emissionRate						= 5;
			fxGround.emissionRate						= 5;
			fxSand.emissionRate							= 5;
			
			goTornado.SetActive(state);
			// Each particle object is turned off and then on, which re-enables it even if it was
			// already active and restarts a particle system set to play on awake.
			goGround.SetActive(false);
			goGround.SetActive(true);
			goSand.SetActive(false);
			goSand.SetActive(true);
			goDebris.SetActive(false);
			goDebris.SetActive(true);
		}
	}
	
	// The only public function
	public void InstantOff()
	{
		// Hides every part at once with no fade, clears the tornado flags in Game.datas (when
		// there is a game) and in WeatherEventTornado, and disables this component so Update stops
		// moving it.
		EffectState(false);
		
		goGround.SetActive(false);
		goSand.SetActive(false);
		goDebris.SetActive(false);
		goTornado.SetActive(false);
		
		weather.audioSource.enabled = false;
		
		if(Game.datas != null)Game.datas.isTornado=false;
		WeatherEventTornado.isActive = false;
		
		toDoEnd = false;
		enabled = false;
	}
	
	// Weather State
	void State(bool state)
	{
		EffectState(state);
		
		if(state)
		{
			progression = 0.0f;
			enabled = true;
			// Starting places the tornado uniformly within half the level size on X and Z; for
			// example, a 40 by 20 level gives X in -20..20 and Z in -10..10.
			transform.position = new Vector3(Random.Range(-Game.datas.levelSize.x/2, Game.datas.levelSize.x/2), 0.0f, Random.Range(-Game.datas.levelSize.y/2, Game.datas.levelSize.y/2));
		}
		else
		{
			fxDebris.emissionRate 					= 0;
			fxGround.emissionRate 					= 0;
			fxSand.emissionRate 						= 0;
			progression = 0.0f;
		}
		// Only one of the two fade flags is set, so Update runs the fade that matches the
		// requested state.
		toDoEnd = !state;
		toDoBegin = state;
	}
}
