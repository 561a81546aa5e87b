/*
 * Animates a rocket tower's blast as a sphere that grows, spins and fades, with a trigger collider
 * that is live only while the blast runs. Init finds the blast child and adds the component, a
 * trigger sphere and a rigidbody, then switches itself off. The rocket projectile calls
 * State(true) on impact. Do then advances the blast by Time.deltaTime until it ends, calls
 * KilledTarget on the owner and switches itself off.
 */
using UnityEngine;
using System.Collections.Generic;
using SAMA;

public class SD_IA_Explosion
{
	public SD_IA									ia;
	public GameObject								go;
	public Transform								tr;
	public SphereCollider							collider;
	public Rigidbody								rb;	
	public Material									mat;
	public byte										scale;
	public ComponentExplosion						component;	
	public List<GameObject>							goTargets;
	public float 									progression;
	public bool 									active;
	public float 									currentScale;
	
	
	//----------------------------------------------
	// Init()
	//----------------------------------------------
	public void Init(SD_IA _ia)
	{
		ia											= _ia;
		
		// Uses the first child whose name contains "Explosion".
		foreach(Transform child in ia.tr)
		{
			if(child.name.Contains("Explosion"))
			{
				go									= child.gameObject;
				break;
			}
		}
		
		if(go)
		{
			go.name									= ia.go.name + "-Explosion";			
			go.renderer.enabled						= true;
			go.layer								= LayerManager.explosion;
			tr 										= go.transform;
			component								= go.AddComponent<ComponentExplosion>();			
        	component.ia							= ia;
			component.explosion						= this;
			
			// Collider
			collider 								= go.AddComponent<SphereCollider>();
			collider.enabled						= false;
			collider.isTrigger						= true;
			collider.center							= Vector3.zero;
			
			// Rigidbody
			rb 										= go.AddComponent<Rigidbody>();
			rb.useGravity							= false;
			rb.mass 								= 0.00001F;
			rb.drag 								= 0F; 
			rb.angularDrag							= 0F;

			// Final blast diameter in local scale units.
			scale									= 8;
			
			// Manage state
			State(false);
		}
		else
		{
			Debug.LogWarning(ia.go.name +" >> Not able to find Explosion Object");
		}
	}
	
	
	// ----------------------------------------------
	// Do()
	// ---------------------------------------------- 
	public void Do()
	{
		if(progression <= 1F)
		{
			// Progression goes from 0 to 1 in about one second; at 0.5 the sphere has turned 180°,
			// has scale 4 and is at half alpha.
			progression							+= Time.deltaTime *1F;
			if(go != null)
			{
				tr.eulerAngles					= new Vector3(0F, Mathf.Lerp(0F, 360F, progression));
				currentScale					= Mathf.Lerp(0F, (float)scale, progression);		
				tr.localScale					= new Vector3(currentScale, currentScale, currentScale);
				go.renderer.material.color		= new Color(1, 1, 1, 1-progression);
			}
			else
			{
				tr.localScale					= new Vector3(currentScale, currentScale, currentScale);
			}
		}
		else
		{
			// Once progression passes 1, the owner drops its target and the blast is switched off.
			ia.KilledTarget();
			State(false);
		}
	}
	
	
	
	// ----------------------------------------------
	// State()
	// ---------------------------------------------- 
	public void State(bool state)
	{
		active									= state;
		go.SetActive(state);
		collider.enabled						= state;
		component.enabled						= state;
		
		if(state)
		{
			progression							= 0F;
			// Starts at the rocket projectile's current position, so this must run before the
			// projectile is reset.
			tr.position							= ia.structure.tower.rocket.projectile.tr.position;
			// Each blast starts with a fresh, empty target list.
			goTargets							= new List<GameObject>();
		}
		else
		{			
			progression							= 0F;
			// Hides the rocket's trail when the blast ends.
			if(ia.structure.tower.rocket.projectile.trailRender != null)
				ia.structure.tower.rocket.projectile.trailRender.enabled	= false;
		}
	}
}
