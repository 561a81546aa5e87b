/*
 * Flies a rocket tower's projectile in two phases and triggers its explosion on landing.
 * GoVertical lifts it in local space up to heightMax, then aims it at the target and hands over to
 * Goto. Goto moves it forward by attackSpeed per call until it reaches y 0 or below, where it
 * starts the explosion, resets to the launcher and stamps lastAttack. doGoVertical and doGoTo are
 * the phase flags, and State controls the trail and the parenting.
 */
using UnityEngine;

public class SD_IA_ProjectileRocket
{
	public SD_IA							ia;
	public GameObject						go;
	public Transform						tr;
	public TrailRenderer					trailRender;
	private ComponentProjectile_Rocket		component;	
	public SD_IA_Explosion					explosion;
	public bool 							doGoTo;
	public bool 							doGoVertical;
	public bool 							doGoStraight;
	private float 							currentHeight;
	private float 							heightMax = 10F;
	private float 							heightCoef = 10F;
	
	
	//----------------------------------------------
	// Init()
	//----------------------------------------------
	public void Init(SD_IA _ia)
	{
		ia									= _ia;
		
		foreach(Transform child in ia.tr)
		{
			if(child.name.Contains("Projectile"))
			{
				go							= child.gameObject;
				break;
			}
		}
		
		if(go)
		{
			go.name							= ia.go.name + "-Projectile";			
			go.renderer.enabled				= true;
			tr 								= go.transform;
			// The explosion belongs to this projectile and is built with the same owner.
			explosion						= new SD_IA_Explosion();
			explosion.Init(ia);
			
			// Trail renderer
			trailRender											= go.GetComponent<TrailRenderer>();			
			trailRender.castShadows 							= false;			
			trailRender.receiveShadows 							= false;					
			// The trail lasts half a second and tapers from 0.3 to 0 width.
			trailRender.time 						= 0.5F;			
			trailRender.startWidth 					= 0.3F;			
			trailRender.endWidth 					= 0F;
			
			State(false);
		}
		else
		{
			Debug.LogWarning(ia.go.name +" >> Not able to find projectile Object");
		}
	}
	
	
	//----------------------------------------------
	// GoVertical()
	//----------------------------------------------
	public void GoVertical()
	{
		if(currentHeight < heightMax)
		{
			// The rise is heightCoef units per second, so it reaches heightMax 10 in about one
			// second.
			currentHeight						+= Time.deltaTime * heightCoef;
			tr.localPosition					= new Vector3(0F, currentHeight, 0F);
		}
		else		
		{
			tr.LookAt(ia.target.tr.position);
			doGoVertical						= false;
			doGoTo								= true;
		}
	}
	
	
	//----------------------------------------------
	// Goto()
	//----------------------------------------------
	public void Goto()
	{		
		if(tr.position.y > 0F)
		{
			tr.Translate(0F, 0F, ia.attackSpeed);
		}
		else		
		{
			// The explosion is placed before Reset moves the projectile home, since the explosion
			// takes its position from the projectile.
			explosion.State(true);
			Reset();
			doGoTo								= false;
			Sfx.Play("TowerRocketProjectileExplosion");
		}
	}
	
	
	//----------------------------------------------
	// Reset()
	//----------------------------------------------
	public void Reset()
	{
		tr.localPosition						= new Vector3(0F, 0F, 0F);
		// Points the rocket straight up for the next launch; scale zero keeps it invisible
		// meanwhile.
		tr.eulerAngles							= new Vector3(-90F, 0F, 0F);
		go.SetActive(true);
		tr.localScale							= Vector3.zero;
		currentHeight							= tr.localPosition.y;
		
		// The tower's cooldown counts from the landing, not from the launch.
		ia.lastAttack							= Game.datas.duration;
		State(false);
	}
	
	
	//----------------------------------------------
	// State()
	//----------------------------------------------
	public void State(bool state)
	{
		// The trail is not turned back on while a blast is still running.
		if(!explosion.active)trailRender.enabled	= state;
		
		if(!state)
		{
			trailRender.enabled					= false;
			tr.parent							= ia.tr;
			tr.localPosition					= new Vector3(0F, 0F, 0F);
		}
	}
}
