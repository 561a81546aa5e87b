/*
 * Forwards Unity's per-frame Update to the rifle projectile's own Update.
 */
using UnityEngine;

public class ComponentProjectile_Rifle : MonoBehaviour
{
	public SD_IA_ProjectileRifle projectile;
	void Update () {
		projectile.Update();
	}
}
