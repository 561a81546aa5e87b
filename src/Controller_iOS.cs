/*
 * Turns touch gestures into camera control on phones. One moving finger pans, two fingers moving
 * the same way orbit, and two fingers moving apart or together zoom. Each Detect method checks the
 * finger count and that every touch lies below ControllerCore.touchMax.y, so ControllerCore.Init
 * must run first. The direction test is the dot product of the two fingers' frame deltas: positive
 * means orbit, negative means zoom, and exactly zero matches neither. ControllerCore calls Zoom,
 * Orbit and Translation in that order each frame.
 */
using UnityEngine;
using VELDANIADebug;

public class Controller_iOS : MonoBehaviour 
{

	public static void Zoom()
	{
		if(DetectZoom())
		{
			CameraCore.isCamMoving = false;
			CameraCore.isZooming = true;

			// Each finger's position one frame earlier is found by subtracting its delta; the zoom
			// amount is the change in distance, so fingers 100 px apart that are now 130 apart
			// zoom by 30.
			Vector2 PositionTouchAMinusDelta = Input.touches[0].position - Input.touches[0].deltaPosition;
			Vector2 PositionTouchBMinusDelta = Input.touches[1].position - Input.touches[1].deltaPosition;
			
			float distanceNow = (Input.touches[0].position - Input.touches[1].position).magnitude;
			float distanceDeltaMinus = (PositionTouchAMinusDelta - PositionTouchBMinusDelta).magnitude;
			
			CameraCore.Zoom( (distanceNow - distanceDeltaMinus) * 1.0f );
		}
		else
		{
			CameraCore.isZooming = false;
		}
	}
	
	public static void Translation()
	{
		
		
		if(DetectTranslate())
		{
			// The finger delta in pixels is multiplied by both _GuiCore.coefSize and the camera
			// distance coefficient.
			CameraCore.Translation(Input.touches[0].deltaPosition.x * _GuiCore.coefSize * CameraCore.coefMoveWithDistance, Input.touches[0].deltaPosition.y * _GuiCore.coefSize* CameraCore.coefMoveWithDistance);
		}
		else if(Input.touchCount == 1 && Input.touches[0].phase == TouchPhase.Ended)
		{
			// A pan ends only when a single finger lifts; lifting one of two fingers does not call
			// TranslationEnd.
			CameraCore.TranslationEnd();
		}
	}
	
	public static void Orbit()
	{
		if(DetectOrbit())
		{
			// Vertical drag goes to the first orbit argument and horizontal drag to the second,
			// the same order the desktop and gamepad use.
			CameraCore.Orbit( Input.touches[0].deltaPosition.y, Input.touches[0].deltaPosition.x);
		}
		else if(_Compass.isActive && Input.touchCount < 2)
		{
			Debug.Log("in");
			// The compass is hidden once fewer than two fingers are down and no orbit is detected.
			_Compass.State(false);
		}
	}
	
	public static bool DetectTranslate()
	{
		if(Input.touchCount == 1)
		{
			if(Input.touches[0].position.y < ControllerCore.touchMax.y)
			{
				if(Input.touches[0].phase == TouchPhase.Moved)
				{
					return true;
				}
			}
		}
		return false;
	}
	
	public static bool DetectOrbit()
	{
		if(Input.touchCount == 2)
		{
			if(Input.touches[0].position.y < ControllerCore.touchMax.y)
			{
				if(Input.touches[1].position.y < ControllerCore.touchMax.y)
				{
					if(Input.touches[0].phase == TouchPhase.Moved && Input.touches[1].phase == TouchPhase.Moved)
					{
						// For example, deltas (3,1) and (2,2) give a dot product of 8, an orbit;
						// (3,0) and (-3,0) give -9, which DetectZoom treats as a zoom.
						if(Vector2.Dot(Input.touches[0].deltaPosition, Input.touches[1].deltaPosition) > 0)
						{
							return true;
						}
					}
				}
			}
		}
		return false;
	}
	
	public static bool DetectZoom()
	{
		if(Input.touchCount == 2)
		{
			if(Input.touches[0].position.y < ControllerCore.touchMax.y)
			{
				if(Input.touches[1].position.y < ControllerCore.touchMax.y)
				{
					if(Input.touches[0].phase == TouchPhase.Moved && Input.touches[1].phase == TouchPhase.Moved)
					{
						if(Vector2.Dot(Input.touches[0].deltaPosition, Input.touches[1].deltaPosition) < 0)
						{
							return true;
						}
					}
				}
			}
		}
		return false;
	}
	
	public static float TranslateCoef()
	{
		if(DetectTranslate())
		{
			return Input.touches[0].deltaPosition.x + Input.touches[0].deltaPosition.y;
		}
		return 0;
	}
	
	public static float OrbitCoef()
	{
		if(DetectOrbit())
		{
			// Orbit and zoom amounts use absolute values of the first finger only, so they never
			// go negative, unlike the signed sums on desktop.
			return Mathf.Abs(Input.touches[0].deltaPosition.x) + Mathf.Abs(Input.touches[0].deltaPosition.y);
		}
		return 0;
	}
	
	public static float ZoomCoef()
	{
		if(DetectZoom())
		{
			return Mathf.Abs(Input.touches[0].deltaPosition.x) + Mathf.Abs(Input.touches[0].deltaPosition.y);
		}
		return 0;
	}
}
