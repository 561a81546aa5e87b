/*
 * Clears the effect's active flag and hides its GameObject once the particle time reaches the
 * duration.
 */
using UnityEngine;

public class ComponentFX : MonoBehaviour
{
	public SD_FX fx;
	void Update () {
		if(fx.particle.time >= fx.particle.duration){
			fx.active = false;
			fx.go.SetActive(false);
		}
	}
}
