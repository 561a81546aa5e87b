/*
 * Drives a walking unit: its movement toward the target, its turns around obstacles, its attack
 * cycle and the end of its death. Init hooks up the component and picks animation clips by name.
 * SetTarget faces the target, GoTo walks until the unit is within its size of the target, and
 * ReachedTarget alternates idle and attack on the attackDelay cooldown, dealing damage through the
 * target's SetDamage. The attack state is shared with SD_IA through isAttacking, nextTimeAttack
 * and sfxPlayed, and KilledTarget hands control back to the seek trigger.
 */
using UnityEngine;
using SAMA;

public class SD_IA_Mobile 
{
	public SD_IA									ia;
	public GameObject								go;
	public Transform								tr;
	public Animation								animation;
	public bool										goTo;
	public bool										isIdle;
	public bool										isWalking;
	public bool										isAttacking;
	public bool										isDeath;
	public string 									animIdle;
	public string									animWalk;
	public string									animAttack;
	public string									animDeath;
	public ComponentIA_Mobile						component;
	public float									timeObstacle;
	public float									timeObstacleDelay;
	public float									turnAngle;
	public bool										foundObstacle;	
	
	
	// ----------------------------------------------
	// Init()
	// ----------------------------------------------
	public void Init(SD_IA _ia)
	{
		ia											= _ia;		
		component									= ia.go.AddComponent<ComponentIA_Mobile>();
		component.ia								= ia;
		component.mobile							= this;
		
		// Animation
		animation 									= ia.go.GetComponent<Animation>();
		if(animation)
		{
			foreach(AnimationState state in animation)
			{	
				// Clips are matched by substring, and a later matching clip overwrites an earlier
				// one.
				if(state.name.Contains("idle")) 	animIdle 	= state.name;
				if(state.name.Contains("walk")) 	animWalk 	= state.name;
				if(state.name.Contains("attack")) 	animAttack 	= state.name;
				if(state.name.Contains("death")) 	animDeath 	= state.name;
			}	
		}
		// The wait before the second obstacle turn shrinks as speed grows: a moveSpeed of 0.1
		// gives 0.1 seconds.
		timeObstacleDelay							= 0.01F / ia.moveSpeed;
	}
	
	
	
	// ----------------------------------------------
	// SetTarget()
	// ----------------------------------------------
	public void SetTarget()
	{
		ia.tr.LookAt(ia.target.tr.position);
	}	
	
	
	
	// ----------------------------------------------
	// GoTo()
	// ---------------------------------------------- 
	public void GoTo()
	{
		// Move
		ia.tr.Translate(new Vector3(0F, 0F, ia.moveSpeed));
		
		// Reached target
		if(Vector.Distance.FromSingle(go, ia.target.go) < ia.size)
		{
			// Within the unit's size of the target, walking stops.
			goTo									= false;
			isWalking								= false;
		}
		
		// Turn remains
		else if(foundObstacle && Game.datas.duration > timeObstacle + timeObstacleDelay)
		{
			// After the delay, the same turnAngle is applied a second time, so an obstacle costs
			// two 45° turns in one direction.
			ia.tr.eulerAngles						= new Vector3(0F, ia.tr.eulerAngles.y + turnAngle, 0F);
			turnAngle								= 0F;
			foundObstacle							= false;
		}
	}
	
	
	
	// ----------------------------------------------
	// ReachedTarget()
	// ---------------------------------------------- 
	public void ReachedTarget()
	{
		if(isAttacking)
		{
			if(ia.target.go.activeSelf)
			{
				// The hit lands once the attack clip is 40% through.
				if(animation[animAttack].normalizedTime >= 0.4F)
				{
					// The sound plays once per attack swing.
					if(!ia.sfxPlayed)
					{
						if(ia.type == 0) Sfx.Play("MobPunchA");
						if(ia.type == 1) Sfx.Play("MobPunchA");
						if(ia.type == 2) Sfx.Play("MobPunchD");
						if(ia.type == 3) Sfx.Play("MobPunchB");
						if(ia.type == 4) Sfx.Play("MobPunchC");
						ia.sfxPlayed				= true;
					}
						
					short attackPower				= ia.attackPower;
					// Night adds 1; a red moon adds 2 only when it is not night.
					if(Game.datas.isNight) attackPower += 1;
					else if(Game.datas.isRedMoon) attackPower += 2;
					
					if(ia.target.SetDamage(attackPower, ia.go))
					{
						ia.KilledTarget();
					}
					isAttacking						= false;
					// Starts the cooldown; the next swing cannot begin until attackDelay has
					// passed.
					ia.nextTimeAttack				= Game.datas.duration + ia.attackDelay;
				}
			}
			else
			{
				ia.KilledTarget();
			}
		}
		else
		{
			// Between swings, the idle clip starts only after the previous clip has finished.
			if(Game.datas.duration > ia.nextTimeAttack)
			{
				isIdle								= false;
				isAttacking							= true;
				animation.Play(animAttack);
				ia.sfxPlayed						= false;
			}
			else
			{
				if(!isIdle && !animation.isPlaying)
				{
					animation.Play(animIdle);
					isIdle							= true;
				}
			}
		}
	}	
	
	
	// ----------------------------------------------
	// DeathEnd()
	// ---------------------------------------------- 
	public void DeathEnd()
	{
		ia.state									= false;
		// Parks the dead unit out of view below the map before hiding it.
		ia.tr.position								= new Vector3(0F, -100F, 0F);
		ia.go.SetActive(false);
	}
	
	
	
	// ----------------------------------------------
	// ManageObstacle()
	// ---------------------------------------------- 
	public void ManageObstacle(GameObject go)
	{						
		// OutSideMap
		if(go.layer == LayerManager.outSideMap)
		{
			ia.tr.LookAt(Vector3.zero);
		}
		
		// Obstacle
		else if(go.layer == LayerManager.obstacle)
		{
			Vector3 posRelative					= ia.tr.InverseTransformPoint(go.transform.position);
			// An obstacle on the left (negative local x) turns the unit right by 45°, and one on
			// the right turns it left.
			if(posRelative.x < 0F)
			{
				turnAngle						= 45F;
			}
			else if(posRelative.x >= 0F)
			{
				turnAngle						= -45F;
			}
			ia.tr.eulerAngles					= new Vector3(0F, ia.tr.eulerAngles.y + turnAngle, 0F);
			timeObstacle						= Game.datas.duration;		
		}
		
		// Marks that a turn is pending so GoTo applies the second half after timeObstacleDelay.
		if(turnAngle != 0F)
		{
			foundObstacle						= true;
		}
	}
	
	
	// ----------------------------------------------
	// State()
	// ---------------------------------------------- 
	public void State(bool state)
	{
		// Only true has an effect: it restarts walking and enables the unit's collider.
		if(state)
		{
			// Animation
			isWalking							= true;
			isAttacking							= false;
			isDeath								= false;
			animation.Play(animWalk);
			
			// Collider
			ia.goCollider.enabled				= true;
		}
	}
}
