/*
 * Aims and fires a rifle turret: with a target it shoots on the attackDelay cooldown and deals
 * damage at once, and without one it sweeps idly. Init finds the turret child, adds its component
 * and builds the projectile before State(false). SetTarget enables the component, and Shoot aims,
 * deals damage, plays the sound and launches the visual projectile.
 */
using UnityEngine;

public class SD_IA_TowerRifle
{
	public SD_IA								ia;
	public GameObject							go;
	public Transform							tr;
	public MeshRenderer 						mr;
	public SD_IA_ProjectileRifle				projectile;
	public ComponentTower_Rifle					component;
	private float								nextRotation;
	
	
	// ----------------------------------------------
	// Init()
	// ----------------------------------------------
	public void Init(SD_IA _ia)
	{
		ia										= _ia;
		
		foreach(Transform child in ia.tr)
		{
			if(child.name.Contains("Tower") && child.name.Contains("Rifle"))
			{
				go								= child.gameObject;
				break;
			}
		}
		
		if(go)
		{	
			tr 									= go.transform;
			mr 									= go.GetComponent<MeshRenderer>();
			mr.enabled							= true;
			component							= go.AddComponent<ComponentTower_Rifle>();
			component.rifle						= this;
			
			// Projectile
			projectile					= new SD_IA_ProjectileRifle();
			// The projectile must exist before State(false), which forwards to it.
			projectile.Init(ia);
			
			State(false);
		}
		else
		{
			Debug.LogWarning(ia.go.name +" >> Not able to find TowerRifle Object");	
		}
	}
	
	
		// ----------------------------------------------
	// Update()
	// ---------------------------------------------- 
	public void Update()
	{
		if(ia.target != null)
		{
			// If this tower is dead or its target is hidden, the target is dropped.
			if(!ia.isDead && ia.target.go.activeSelf)
			{
				// With lastAttack 10 and attackDelay 0.5, the next shot fires after 10.5.
				if(Game.datas.duration > ia.lastAttack + ia.attackDelay)
				{
					Shoot();
				}
			}
			else
			{
				ia.KilledTarget();		
			}
		}
		else
		{
			if(Game.datas.duration > nextRotation)
			{
				// With no target, every 1 to 2 seconds the turret turns to a random yaw within 20°
				// either way.
				nextRotation				= Game.datas.duration + Random.Range(1f, 2f);
				tr.eulerAngles				= new Vector3(0F, Random.Range(tr.eulerAngles.y - 20F, tr.eulerAngles.y + 20F));
			}
		}
	}
	
	
	
	// ----------------------------------------------
	// SetTarget()
	// ----------------------------------------------
	public void SetTarget()
	{
		component.enabled						= true;
	}	
	
	
    // ----------------------------------------------
	// Shoot()
	// ----------------------------------------------
    public void Shoot()
    {
		// Aims at the target's point at ground height.
		tr.LookAt(new Vector3(ia.target.tr.position.x, 0F, ia.target.tr.position.z));
        // Damage lands immediately; the projectile that follows is only visual.
        if (ia.target.SetDamage(ia.attackPower, ia.go))
        {
			ia.KilledTarget();
        }
		Sfx.Play("TowerRifleShoot");
		projectile.Shoot(true);
		ia.lastAttack						= Game.datas.duration;
    }
	
	
	// ----------------------------------------------
	// State()
	// ---------------------------------------------- 
	public void State(bool state)
	{
		projectile.State(state);
		component.enabled							= state;
	}
}
