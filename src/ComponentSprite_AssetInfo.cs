/*
 * Turns this sprite each frame to face the camera position.
 */
using UnityEngine;

public class ComponentSprite_AssetInfo : MonoBehaviour
{
	void Update () {
		transform.LookAt(CameraCore.trCamera.position);
	}
}
