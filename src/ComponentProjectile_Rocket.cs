/*
 * A MonoBehaviour with empty Start and Update, adding no behaviour of its own.
 */
using UnityEngine;

public class ComponentProjectile_Rocket : MonoBehaviour
{
	void Start () {}
	void Update () {}
}
