/*
 * Gives a unit a trigger sphere that picks its first enemy in range. Init creates a child object
 * on the side's seek layer with a trigger sphere and a rigidbody. Set turns the byte radius into
 * the sphere size. Collide sets ia.target once, then switches the seek off until
 * SD_IA.KilledTarget turns it back on.
 */
using UnityEngine;

public class SD_IA_Seek
{
	public SD_IA									ia;
	float											lastDetection;
	public byte										radiusDefault;
	public byte										radius;
	public GameObject								go;
	public Transform 								tr;
	public SphereCollider							collider;
	public Rigidbody								rigidbody;
	public ComponentIA_Seek							component;
	public bool										isTestingCollision;
	
	
	// ----------------------------------------------
	// Init()
	// ----------------------------------------------	
	public void Init(SD_IA _ia)
	{
		ia											= _ia;
		go											= new GameObject(ia.go.name +"-Seek");	
		
		// Allies and enemies seek on separate layers.
		if(ia.isAllie)
			go.layer								= LayerManager.allieSeek;
		else
			go.layer 								= LayerManager.enemySeek;
		
		component 									= go.AddComponent<ComponentIA_Seek>();
		component.seek 								= this;
		
		tr											= go.transform;
		tr.parent									= ia.tr;
		tr.localPosition							= Vector3.zero;
		tr.localEulerAngles							= Vector3.zero;
		
		collider 									= go.AddComponent<SphereCollider>();
		collider.isTrigger							= true;
		
		// The rigidbody lets the trigger sphere raise contacts; gravity is off so it stays with
		// the unit.
		rigidbody 									= go.AddComponent<Rigidbody>();
		rigidbody.useGravity						= false;
	}
	
	
    // ----------------------------------------------
	// Collide()
	// ----------------------------------------------	
	public void Collide(Collider collider, string type)
	{
		// Contacts are ignored while a target is held, so the first enemy found keeps the unit's
		// attention.
		if(ia.target == null)
		{
			SD_IA iaFound 								= IAManager.GetFromCollider(collider);		

			if(iaFound != null)
			{
				// A found record of the same side is skipped.
				if(ia.isAllie != iaFound.isAllie)
				{
                    ia.target									= iaFound;
					
					if(ia.mobile != null)ia.mobile.SetTarget();					
					if(ia.structure != null && ia.structure.tower != null)
					{
						if(ia.structure.tower.rifle != null)ia.structure.tower.rifle.SetTarget();					
						if(ia.structure.tower.rocket != null)ia.structure.tower.rocket.SetTarget();	
					}
					
					// Switching off stops further contacts until KilledTarget turns the seek on
					// again.
					State(false);
				}	
			}
		}
	}
	
	
	// ----------------------------------------------
	// Set()
	// ----------------------------------------------
	public void Set()
	{
		// The byte radius is treated as a diameter: radius 24 gives a sphere radius of 12.
		collider.radius 							= radius / 2f;
	}
	
	
	// ----------------------------------------------
	// Reset()
	// ---------------------------------------------- 
	public void Reset()
	{
		radius         								= radiusDefault;
		Set();
		go.SetActive(false);
	}
	
	
	// ----------------------------------------------
	// State()
	// ---------------------------------------------- 
	public void State(bool state)
	{
		go.SetActive(state);
		collider.enabled							= state;
	}
	
}
