/*
 * Maps Ouya gamepad input to the camera for player one. Start creates a listener object with
 * OuyaListener and sets the player that each button query uses. Axes 1 and 2 orbit, axes 3 and 4
 * pan, and holding L2 or R2 zooms by the matching trigger axis. The Coef methods add up the same
 * axes.
 */
using UnityEngine;
using OuyaSDK;
using VELDANIADebug;

public class Controller_JoystickOuya : MonoBehaviour 
{
	private static GameObject goListener;
	
	public static void Start()
	{
		goListener = new GameObject("OuyaListerner");
		goListener.AddComponent<OuyaListener>();

		OuyaExampleCommon.Player = OuyaPlayer.player1;
	}
	
	public static void Zoom()
	{
		if(OuyaExampleCommon.GetButton(OuyaSDK.KeyEnum.L2, OuyaExampleCommon.Player))
		{
			// L2 wins when both triggers are held; the R2 value is negated so the two triggers
			// zoom in opposite directions, each scaled by 0.25.
			CameraCore.Zoom(Input.GetAxis("Joy1 Axis 7") * 0.25f);
		}
		else if(OuyaExampleCommon.GetButton(OuyaSDK.KeyEnum.R2, OuyaExampleCommon.Player))
		{
			CameraCore.Zoom(Input.GetAxis("Joy1 Axis 8") * -0.25f);
		}
		else
		{
			CameraCore.isZooming = false;
		}
	}
	
	public static void Orbit()
	{
		if(Input.GetAxis("Joy1 Axis 1") !=0 || Input.GetAxis("Joy1 Axis 2") !=0)
		{
			// Stick values are doubled for orbit, and a centred stick hides the compass.
			CameraCore.Orbit( Input.GetAxis("Joy1 Axis 2")*2, Input.GetAxis("Joy1 Axis 1")*2);
		}
		else if(_Compass.isActive)
			_Compass.State(false);
	}
	
	public static void Translation()
	{
		if(Input.GetAxis("Joy1 Axis 3") !=0 || Input.GetAxis("Joy1 Axis 4") !=0)
		{
			// Pan uses a quarter of the distance-scaled stick value, with axis 4 negated.
			// TranslationEnd is called on every frame the stick is centred, whereas on desktop it
			// is called only on release.
			CameraCore.Translation(Input.GetAxis("Joy1 Axis 3") * CameraCore.coefMoveWithDistance * 0.25f , Input.GetAxis("Joy1 Axis 4") * CameraCore.coefMoveWithDistance * -0.25f);
		}
		else
		{
			CameraCore.TranslationEnd();
		}
	}
	
	public static float OrbitCoef()
	{
		if(Input.GetAxis("Joy1 Axis 1") !=0 || Input.GetAxis("Joy1 Axis 2") !=0)
		{
			return Input.GetAxis("Joy1 Axis 1") + Input.GetAxis("Joy1 Axis 2");
		}
		return 0;
	}
	
	public static float TranslateCoef()
	{
		if(Input.GetAxis("Joy1 Axis 3") !=0 || Input.GetAxis("Joy1 Axis 4") !=0)
		{
			return Input.GetAxis("Joy1 Axis 3") + Input.GetAxis("Joy1 Axis 4");
		}
		return 0;
	}
	
	public static bool Zooming()
	{
		return true;
	}
	
	public static float ZoomCoef()
	{
		if(Input.GetAxis("Joy1 Axis 7") !=0 || Input.GetAxis("Joy1 Axis 8") !=0)
		{
			// The trigger axes are read directly, without the L2 and R2 button checks that Zoom
			// uses.
			return Input.GetAxis("Joy1 Axis 7") + Input.GetAxis("Joy1 Axis 8");
		}
		return 0;
	}
}
