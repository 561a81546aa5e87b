/*
 * Detects the input platform once and sends camera control to the matching controller class. Start
 * sets one of three flags: Ouya when an object named OuyaGameObject exists, desktop for the listed
 * editor and desktop players, and smartphone for iOS and Android. It then creates a child under
 * the scripts object carrying this component, so Update runs every frame. Init runs after the GUI
 * classes have started and stores the touch limit that the touch controller uses. The three Coef
 * methods return the active controller's input amount, or 0 with a log message when no platform
 * matched.
 */
using UnityEngine;
using VELDANIADebug;
using OuyaSDK;

public class ControllerCore : MonoBehaviour 
{
	public static bool isDesktop;
	public static bool isSmartphone;
	public static bool isOuya;
	public static GameObject go;
	
	public static Vector2 touchMax;
	
	public static void Start()
	{
		GameObject ouya = GameObject.Find("OuyaGameObject");
		// Ouya is checked first, so a scene containing the Ouya object uses the gamepad even in
		// the editor.
		if(ouya)
		{
			isOuya = true;
			Controller_JoystickOuya.Start();
		}
		else if(Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXWebPlayer || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXDashboardPlayer || Application.platform == RuntimePlatform.WindowsPlayer)
		{
			isDesktop = true;
		}
		else if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			isSmartphone = true;
		}

		// On a platform that matched no branch, Update still runs, but only Escape and the
		// automatic camera take effect.
		go = new GameObject("Script_ControllerCore");
		go.transform.parent = ObjectList.trScript;
		go.AddComponent<ControllerCore>();
	}
	
	public static void Init()
	{
		// touchMax.y is the screen height minus the allies button size; touch y grows upward, so
		// only touches below it count as gestures, which leaves out a band of that height at the
		// top.
		touchMax = new Vector2(0, _GuiCore.screenSize.y - GUI_Allies.buttonSize);
	}
	
	void Update () 
	{
		if(isOuya)
		{

			
		}
		else
		{
			// Escape quits on every non-Ouya platform; on Android this is the back button.
			if(Input.GetKeyDown(KeyCode.Escape))Application.Quit();
		}
		
		
		// Manual camera control needs a running game that is not paused and has no asset being
		// placed; the automatic camera is updated in both branches.
		if(AppRun.isGameStarted && !AppRun.isGameOver && !AppRun.isGamePaused && !AppRun.isAddingNewAsset )
		// if not cinematic
		{
			if(CameraCore.isAuto){
				CameraCore.Update();
			}
			else if(CameraCore.isOrbital)
			{
				// Each platform applies zoom, then orbit, then translation every frame.
				if(isOuya)
				{
					Controller_JoystickOuya.Zoom();
					Controller_JoystickOuya.Orbit();
					Controller_JoystickOuya.Translation();
				}
				else if(isDesktop)
				{
					Controller_Desktop.Zoom();
					Controller_Desktop.Orbit();
					Controller_Desktop.Translation();
				}
				else if(isSmartphone)
				{
					Controller_iOS.Zoom();
					Controller_iOS.Orbit();
					Controller_iOS.Translation();
				}
			}
		}
		else
		// if cinematic
		{
			if(CameraCore.isAuto)CameraCore.Update();
		}		
	}
	
	public static float TranslateCoef()
	{
		if(isOuya)
		{return Controller_JoystickOuya.TranslateCoef();}
		else if(isDesktop)
		{return Controller_Desktop.TranslateCoef();}
		else if(isSmartphone)
		{return Controller_iOS.TranslateCoef();}
		else
		{Debug.Log("no controller set");return 0;}
	}

	public static float ZoomCoef()
	{
		if(isOuya)
		{return Controller_JoystickOuya.ZoomCoef();}
		else if(isDesktop)
		{return Controller_Desktop.ZoomCoef();}
		else if(isSmartphone)
		{return Controller_iOS.ZoomCoef();}
		else
		{Debug.Log("no controller set");return 0;}
	}
	
	public static float OrbitCoef()
	{
		if(isOuya)
		{return Controller_JoystickOuya.OrbitCoef();}
		else if(isDesktop)
		{return Controller_Desktop.OrbitCoef();}
		else if(isSmartphone)
		{return Controller_iOS.OrbitCoef();}
		else
		{Debug.Log("no controller set");return 0;}
	}
}
