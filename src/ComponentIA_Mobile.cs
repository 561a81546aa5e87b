/*
 * Per-frame behaviour of a mobile unit, paused on game over or enemy freeze: a dead unit finishes
 * once its animation stops, a unit with a live target walks to it or acts on reaching it, and
 * otherwise it walks forward and steers around obstacles.
 */
using UnityEngine;

public class ComponentIA_Mobile : MonoBehaviour
{
	public SD_IA ia;
	public SD_IA_Mobile mobile;
	
	void Update(){
		if(!AppRun.isGameOver && !Enemies.freeze){
			if(ia.isDead){
				if(!ia.mobile.animation.isPlaying){ia.mobile.DeathEnd();}
			}else if(ia.target != null){
				if(ia.target.go.activeSelf){
					if(mobile.goTo){mobile.GoTo();}
					else{ mobile.ReachedTarget();}
				}else ia.KilledTarget();
			}else{
				if(!mobile.isWalking) mobile.isWalking = true;
				if(!animation.isPlaying) animation.Play(mobile.animWalk);
				transform.Translate(new Vector3(0f, 0f, ia.moveSpeed*Time.deltaTime*50f));
				// After an obstacle turn and timeObstacleDelay seconds of game time, it clears the
				// timer and turns back toward the first ally's position on the ground plane.
				if(mobile.timeObstacle > 0 && Game.datas.duration > mobile.timeObstacle + mobile.timeObstacleDelay) {
					mobile.timeObstacle = 0f;
					transform.LookAt(new Vector3(Allies.all[0].goPosition.x, 0f, Allies.all[0].goPosition.z));
				}
			}
		}
	}
	void OnTriggerEnter(Collider collider){
		if(ia.target == null){
			mobile.ManageObstacle(collider.gameObject);
		}
	}
}
