/*
 * Shows a rifle tower's shot as a projectile that flies forward for five updates and then goes
 * back to the barrel. The damage is dealt in SD_IA_TowerRifle.Shoot, so this object is only
 * visual. Shoot(true) moves it under the unit root aimed like the turret, Update moves it, and
 * State(false) puts it back under the rifle with a zeroed local pose.
 */
using UnityEngine;

public class SD_IA_ProjectileRifle
{
	public SD_IA									ia;
	public GameObject								go;
	public Transform								tr;
	private ComponentProjectile_Rifle			component;
	public byte										frameCount;
	
	
	//----------------------------------------------
	// Init()
	//----------------------------------------------
	public void Init(SD_IA _ia)
	{
		ia											= _ia;
		
		foreach(Transform child in ia.tr)
		{
			// Uses the first child whose name contains "Projectile".
			if(child.name.Contains("Projectile"))
			{
				go									= child.gameObject;
				break;
			}
		}
		
		if(go)
		{
			go.name									= ia.go.name + "-Projectile";			
			go.renderer.enabled						= true;
			tr 										= go.transform;
            component                               = go.AddComponent<ComponentProjectile_Rifle>();
        	// The component stays off until a shot.
        	component.enabled                       = false;
			component.projectile					= this;
		}
		else
		{
			Debug.LogWarning(ia.go.name +" >> Not able to find projectile Object");
		}
	}
	
	
	// ----------------------------------------------
	// Update()
	// ---------------------------------------------- 
	public void Update()
	{
		// Translation	
		tr.Translate(0F, 0F, 1F);
		
		// Hit
		frameCount								+= 1;
		// It moves 1 unit per update, so it travels 5 units before it returns.
		if(frameCount >= 5)
		{
			State(false);
		}
	}
	
	
	//----------------------------------------------
	// Shoot()
	//----------------------------------------------
	public void Shoot(bool state)
	{
		component.enabled 						= state;
		
		if(state)
		{			
			frameCount							= 0;
			tr.parent							= ia.go.transform;
			// Copies the turret's world rotation so the shot leaves along the barrel.
			tr.eulerAngles						= ia.structure.tower.rifle.tr.eulerAngles;
		}
		else
		{
			tr.parent							= ia.structure.tower.rifle.tr;
			tr.localPosition					= Vector3.zero;
			tr.localEulerAngles					= Vector3.zero;
		}
	}
	
	
	//----------------------------------------------
	// State()
	//----------------------------------------------
	public void State(bool state)
	{
		// The projectile is detached only when there is a target; otherwise it is put back on the
		// rifle.
		if(state && ia.target != null)
		{
			component.enabled 						= true;
			tr.parent							= ia.tr;
		}
		else
		{
			component.enabled 						= false;
			tr.parent							= ia.structure.tower.rifle.tr;
			tr.localPosition					= new Vector3(0F, 0F, 0F);
			tr.localEulerAngles					= new Vector3(0F, 0F, 0F);
		}
	}
}
