/*
 * Controls a rocket tower. Init attaches a ComponentTower_Rocket that relays Update here and
 * creates the tower's projectile. Once attackDelay has passed since lastAttack the tower becomes
 * active and steps the projectile through its vertical climb, then its flight to the target.
 */
using UnityEngine;

public class SD_IA_TowerRocket
{
	public SD_IA ia;
	public SD_IA_ProjectileRocket projectile;
	public ComponentTower_Rocket component;
	public bool isActive;
	public void Init(SD_IA _ia){
		ia = _ia;
		component = ia.go.AddComponent<ComponentTower_Rocket>();
		component.tower = this;
		projectile = new SD_IA_ProjectileRocket();
		projectile.Init(ia);
	}
	public void Update(){
		if(isActive){
			if(projectile.doGoVertical) projectile.GoVertical();
			else if(projectile.doGoTo) projectile.Goto();
		}else if(Game.datas.duration > ia.lastAttack + ia.attackDelay) isActive = true;
	}
	/// <summary>
	/// Starts a shot by enabling the trail and the vertical phase; Update moves the projectile only
	/// once isActive is set.
	/// </summary>
	public void SetTarget(){
		projectile.trailRender.enabled = true;
		projectile.doGoVertical = true;
		Sfx.Play("TowerRocketShoot");
	}
	public void State(bool state){
		component.enabled = state;
		projectile.State(state);
	}
}
