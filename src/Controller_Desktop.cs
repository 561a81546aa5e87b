/*
 * Maps mouse and keyboard input to the camera on desktop: the scroll wheel zooms, the right button
 * orbits, and the middle button or Space pans. ControllerCore calls Zoom, Orbit and Translation
 * each frame. The Coef methods report how much input there is, as a sum of the matching axes.
 */
using UnityEngine;
using VELDANIADebug;

public class Controller_Desktop : MonoBehaviour 
{

	public static void Zoom()
	{
		if(Input.GetAxis("Mouse ScrollWheel") != 0)
		{
			// The scroll delta is scaled by 5, and the zooming flag is cleared on any frame with
			// no scroll.
			CameraCore.Zoom(Input.GetAxis("Mouse ScrollWheel")*5);
		}
		else
		{
			CameraCore.isZooming = false;
		}
	}

	public static void Orbit()
	{
		// Releasing the right button hides the compass if it is showing.
		if(Input.GetMouseButton(1))
		{
			if(Input.GetAxis("Mouse X") !=0 || Input.GetAxis("Mouse Y") !=0)
			{
				CameraCore.Orbit( Input.GetAxis("Mouse Y") , Input.GetAxis("Mouse X"));
			}
		}
		else if(_Compass.isActive)
			_Compass.State(false);
	}

	public static void Translation()
	{
		if(Input.GetMouseButton(2) || Input.GetKey(KeyCode.Space))
		{
			// Pan is scaled by the camera's distance coefficient, and TranslationEnd fires on the
			// frame the middle button or Space is released.
			CameraCore.Translation(Input.GetAxis("Mouse X") * CameraCore.coefMoveWithDistance , Input.GetAxis("Mouse Y") * CameraCore.coefMoveWithDistance);
		}
		if(Input.GetMouseButtonUp(2) || Input.GetKeyUp(KeyCode.Space))CameraCore.TranslationEnd();
	}

	public static float OrbitCoef()
	{
		if(Input.GetMouseButton(1))
		{
			if(Input.GetAxis("Mouse X") !=0 || Input.GetAxis("Mouse Y") !=0)
			{
				// Signed axes are added, so opposite movements cancel: X 0.5 and Y -0.5 give 0
				// even though the mouse moved.
				return Input.GetAxis("Mouse Y") + Input.GetAxis("Mouse X");
			}
		}
		return 0;
	}
	
	public static float TranslateCoef()
	{
		if(Input.GetMouseButton(2) || Input.GetKey(KeyCode.Space))
		{
			return Input.GetAxis("Mouse X") + Input.GetAxis("Mouse Y");
		}
		return 0;
	}
	
	public static bool Zooming()
	{
		return true;
	}
	
	public static float ZoomCoef()
	{
		if(Input.GetAxis("Mouse ScrollWheel") != 0)
		{
			return Input.GetAxis("Mouse ScrollWheel") * 5;
		}
		return 0;
	}
}
