/*
 * Represents a moving weather body. Init must run once after go is assigned; it sets the weather
 * layer and adds a trigger sphere collider and a rigidbody without gravity. Rotation is meant to
 * run every frame. Once the body is more than 15 units from the world origin, it turns toward the
 * origin for 3 / coefSpeedRotation seconds of Game.datas.duration. It then stops turning until it
 * is outside that range again.
 */
using UnityEngine;

public class SD_Weather {
	public GameObject	go;
	public Transform	tr;
	
	public AudioSource				audioSource;
	public SphereCollider			collider;
	public Rigidbody				rigidBody;
	
	public float		speed;
	public short		damage;
	
	public float		coefSpeedRotation;
	
	public float		stopRotationTime;
	public bool			doRotation;
	
	public void Init () {
		go.layer = (int) LayerManager.weatherCollider;
			
		tr 		= go.transform;
		
		collider				= go.AddComponent<SphereCollider>();
		collider.isTrigger		= true;
		
		rigidBody				= go.AddComponent<Rigidbody>();
		rigidBody.useGravity 	= false;
	}
	
	public void Rotation(){
		if(doRotation){
			if(Game.datas.duration <= stopRotationTime){
				Quaternion rotation = Quaternion.LookRotation(Vector3.zero - tr.position);
				// The Slerp factor of deltaTime times coefSpeedRotation gives a smooth approach
				// rather than an instant snap.
				tr.rotation = Quaternion.Slerp(tr.rotation, rotation, Time.deltaTime * coefSpeedRotation);
			}
			else{
				doRotation = false;
			}
		}
		else{
			float dist	= VELDANIA.Vector.Distance.TwoVectors(Vector3.zero, tr.position);
			
			if(dist > 15){
				doRotation = true;	
				// For example, coefSpeedRotation 1.5 gives 2 seconds of turning; a value of 0
				// would make this division infinite.
				stopRotationTime	= Game.datas.duration + (3 / coefSpeedRotation);
			}
		}
	}	
}
