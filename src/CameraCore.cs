/*
 * Builds and drives the gameplay camera as a chain of nested transforms, with each input axis
 * changing only one of them: a yaw node at the root, a pan node under it, a pitch node under that,
 * and the camera prefab from Resources at the bottom. Start must run once to build the chain and
 * read player settings, and Init then sets the default pose and shows the rig. Orbit, Zoom and
 * Translation move it from input, and TranslationEnd folds the pan offset back into the root. The
 * GoTo overloads snapshot the current pose and a destination, and Update blends between them each
 * frame until progression reaches 1. All state is static and shared, and the speed coefficients
 * depend on the ControllerCore platform flags.
 */
using UnityEngine;



public class CameraCore : MonoBehaviour {

	public static bool		_started;
		
	public static Camera	camera;
	
	public static GameObject goTranslate	= null;
	public static Transform trTranslate 	= null;
	
	public static GameObject goRotateY		= null;
	public static Transform trRotateY		= null;
	
	public static GameObject goRotateX		= null;
	public static Transform trRotateX		= null;
	
	public static GameObject goCamera		= null;
	public static Transform trCamera		= null;
	
	public static Vector3 camPos			= Vector3.zero;
	public static Vector3 camRot			= Vector3.zero;
	
	public static GameObject go_LookAtTarget	= null;
	public static Transform tr_LookAtTarget 	= null;
	
	public static float distance 	= 0;
	public static float distanceMin = 10;
	public static float distanceMax	= 60;
	public static Vector2 scrollMin	= new Vector2(-200, -200);
	public static Vector2 scrollMax	= new Vector2( 200,  200);
	
	public static float verticalScrollMin	= -200;
	public static float verticalScrollMax	= 200;
	
	public static bool	isOrbital	= false;
	public static bool	isAuto		= false;
	public static bool	isZooming	= false;
	
	public static float	coefMove	= 1.0f;
	public static float	coefRotate	= 1.0f;
	public static float	coefZoom	= 1.0f;
	
	public static bool	rotationInv	= false;
	public static bool	scrollInv	= false;
	
	public static bool	isCamMoving	= false;
	
	//********** Auto **********
	public static bool		goTo		= false;
	public static float		goToSpeed	= 0;
	
	/// <summary>
	/// Start pose captured by AutoInit; Update interpolates from these values toward the
	/// destination fields below.
	/// </summary>
	private static Vector3 posCurrent	= Vector3.zero;
	private static Vector3 rotCurrent	= Vector3.zero;
	private static float zoomCurrent	= 0;
	
	private static Vector3 posDestination	= Vector3.zero;
	private static Vector3 rotDestination	= Vector3.zero;
	private static float zoomDestination	= 0;
	
	/// <summary>
	/// Pan scale derived from camera depth by SetCoefMoveWithDistance, kept in step after Start,
	/// Init, Zoom and the end of each GoTo.
	/// </summary>
	public static float coefMoveWithDistance	= 0;
	
	#region CameraCore_Start();

	/// <summary>
	/// Parent order gives yaw, then pan, then pitch, then camera, so panning happens in the yaw
	/// frame and pitch turns only the camera.
	/// </summary>
	public static void Start () {
			goRotateY			= new GameObject("CameraRotateY");
			trRotateY			= goRotateY.transform;
			
			goTranslate			= new GameObject("CameraTranslate");
			trTranslate			= goTranslate.transform;
			trTranslate.parent	= trRotateY;
			
			goRotateX			= new GameObject("CameraRotateX");
			trRotateX			= goRotateX.transform;
			trRotateX.parent	= trTranslate;
		
			goCamera 			= Instantiate(Resources.Load("Camera/CameraMain")) as GameObject;
			goCamera.name		= "CameraMain";
			trCamera			= goCamera.transform;
			trCamera.parent 	= trRotateX;
			camera				= goCamera.GetComponent<Camera>();
			
			// Deactivating the root hides the whole rig, camera included, until Init reactivates
			// it.
			goRotateY.SetActive(false);
			
			rotationInv = PlayerPref.LoadCameraRotationInv();
			scrollInv	= PlayerPref.LoadCameraTranslationInv();
			
			_started = true;
		
		// This call also runs SetCoef and SetCoefMoveWithDistance, so every coefficient is set
		// when Start returns.
		SetTranslationCoef(PlayerPref.LoadCameraScrollCoef());
	}	

	/// <summary>
	/// Mathf.Lerp clamps _value to 0..1; for example 0.5 gives 0.7 on desktop or Ouya and 0.0175 on
	/// smartphone. With no platform flag set, coefMove keeps its previous value.
	/// </summary>
	public static void SetTranslationCoef(float _value){
		if(ControllerCore.isOuya || ControllerCore.isDesktop){ 		coefMove = Mathf.Lerp(0.2f, 1.2f, _value); }
		else if(ControllerCore.isSmartphone){ 	coefMove = Mathf.Lerp(0.005f, 0.03f, _value); }
		
		Debug.Log("CameraCore.SetTranslationCoef("+_value+") >> coefMove = "+coefMove+";");
		
		SetCoef();
	}

	/// <summary>
	/// Fixed per platform; if no platform flag is set, the previous values stay.
	/// </summary>
	public static void SetCoef(){
		Debug.Log("CameraCore.SetCoef();");
		
		if(ControllerCore.isOuya || ControllerCore.isDesktop){
			coefRotate 	= 1.0f;
			coefZoom	= 2.0f;
		}
		else if(ControllerCore.isSmartphone){
			coefRotate 	= 0.5f;
			coefZoom	= 0.05f;
		}
		
		SetCoefMoveWithDistance();
	}
	#endregion
	
	#region CameraCore_Init();

	/// <summary>
	/// Requires Start. The default pose puts the camera 40 units back with a pitch of 90, so it
	/// looks straight down, and a yaw of 180 over the origin. The first Zoom call clamps that depth
	/// into -20..-5.
	/// </summary>
	public static void Init (){
		trCamera.localPosition 		= new Vector3(0, 0, -40);
		trCamera.localEulerAngles 	= new Vector3 (0, 0, 0);
		
		trTranslate.localPosition	= Vector3.zero;
		
		trRotateX.localEulerAngles 	= new Vector3 (90, 0, 0);
		trRotateY.eulerAngles 		= new Vector3 (0, 180, 0);
		trRotateY.position 			= Vector3.zero;
		
		goRotateY.SetActive(true);
		
		_Compass.Init(Game.setName);
		
		goCamera.SetActive(true);
		
		SetCoefMoveWithDistance();
	}
	#endregion
	
	#region CameraCore_Update();
	
	/// <summary>
	/// Does nothing unless a GoTo is running, so it must be called every frame. The pose is set
	/// before progression advances, so with goToSpeed 1 the move takes about one second. On the
	/// frame progression passes 1, only the position snaps to the destination; rotation and zoom
	/// keep their last blended values.
	/// </summary>
	public static void Update () {
		if(goTo){
			trRotateY.position 		= new Vector3(Mathf.Lerp(posCurrent.x, posDestination.x, progression), 0, Mathf.Lerp(posCurrent.z, posDestination.z, progression));
			// LerpAngle takes the short way round, so blending yaw from 350 to 10 passes through
			// 0, not 180.
			trRotateY.eulerAngles 	= new Vector3(0, Mathf.LerpAngle(rotCurrent.y, rotDestination.y, progression), 0);
			trRotateX.localEulerAngles 	= new Vector3(Mathf.LerpAngle(rotCurrent.x, rotDestination.x, progression), 0, 0);
			trCamera.localPosition	= new Vector3(0, 0, Mathf.Lerp(zoomCurrent, zoomDestination, progression));
			
			progression += Time.deltaTime * goToSpeed;
			
			if(progression >= 1){
				trRotateY.position 	= posDestination;
				ResetAutoMode();
			}
		}
	}
	#endregion
	
	#region CameraCore_Orbit();
	
	/// <summary>
	/// Pitch is clamped to 8..80 degrees; yaw adds freely, and rotationInv flips its sign. The
	/// minimap camera copies the yaw with 90 degrees of pitch, and the compass is shown and moved
	/// to the rig root.
	/// </summary>
	public static void Orbit (float xAdd, float yAdd){
		isCamMoving = false;
		
		trRotateX.localEulerAngles 	= new Vector3(Mathf.Clamp(trRotateX.localEulerAngles.x + xAdd * coefRotate, 8, 80), 0, 0);
		
		if(rotationInv){
			trRotateY.localEulerAngles 	= new Vector3(0, trRotateY.localEulerAngles.y + yAdd * -coefRotate, 0);
		}
		else{
			trRotateY.localEulerAngles 	= new Vector3(0, trRotateY.localEulerAngles.y + yAdd * coefRotate, 0);
		}
		
		if(GUI_MiniMap.goCamera.activeSelf){
			GUI_MiniMap.trCamera.eulerAngles 	= trRotateY.localEulerAngles + new Vector3(90, 0, 0);
		}
		
		if(!_Compass.isActive){
			_Compass.State(true);
		}
		
		_Compass.tr.position = trRotateY.position;
	}
	#endregion
	
	#region CameraCore_Zoom();
	
	/// <summary>
	/// The depth change is scaled by coefZoom and clamped to -20..-5; for example z -10 with
	/// _distance 1 on desktop gives -8. The pan scale is recomputed before the move, so it reflects
	/// the previous depth.
	/// </summary>
	public static void Zoom ( float _distance ){
		SetCoefMoveWithDistance();
		
		isCamMoving	= false;
		isZooming	= true;
		
		trCamera.localPosition 	= new Vector3(0, 0, Mathf.Clamp(trCamera.localPosition.z + _distance * coefZoom, -20, -5));
	}
	#endregion
	
	#region CameraCore_Translation();	
	
	/// <summary>
	/// The offset is applied in the pan node's local space under the yaw node, so input axes follow
	/// the camera heading. The world position is then held within AreaManager bounds plus 2 units,
	/// with AreaManager's y used for world z.
	/// </summary>
	public static void Translation (float xAdd, float yAdd){
		if(scrollInv){
			trTranslate.localPosition = new Vector3(trTranslate.localPosition.x + xAdd * -coefMove, 0, trTranslate.localPosition.z + yAdd * -coefMove);
		}
		else{
			trTranslate.localPosition = new Vector3(trTranslate.localPosition.x + xAdd * coefMove, 0, trTranslate.localPosition.z + yAdd * coefMove);
		}
		
		trTranslate.position 	= new Vector3(Mathf.Clamp(trTranslate.position.x, AreaManager.min.x-2, AreaManager.max.x+2), 0, Mathf.Clamp(trTranslate.position.z, AreaManager.min.y-2, AreaManager.max.y+2));
	}

	/// <summary>
	/// Moves the root to the panned point and zeroes the offset, so the view stays put but later
	/// orbits pivot around the new point.
	/// </summary>
	public static void TranslationEnd(){
		trRotateY.position		= trTranslate.position;
		trTranslate.localPosition 	= Vector3.zero;
	}
	#endregion

	#region CameraCore_Auto();
	
	/// <summary>
	/// angle.x is pitch and angle.y is yaw; zoom is the camera's local z; speed is the fraction of
	/// the move covered per second.
	/// </summary>
	public static void GoTo(Vector3 pos, Vector3 angle, float zoom, float speed){
		posDestination	= pos;
		rotDestination	= angle;
		zoomDestination = zoom;
		goToSpeed		= speed;
		
		AutoInit();
	}
	
	public static void GoTo(Vector3 pos, Vector3 angle, float zoom){
		posDestination	= pos;
		rotDestination	= angle;
		zoomDestination = zoom;
		goToSpeed		= 1;
		
		AutoInit();
	}	

	/// <summary>
	/// Keeps the current zoom depth.
	/// </summary>
	public static void GoTo(Vector3 pos, Vector3 angle){
		posDestination	= pos;
		rotDestination	= angle;
		zoomDestination = trCamera.localPosition.z;
		goToSpeed		= 1;
		
		AutoInit();
	}		

	/// <summary>
	/// Keeps the current pitch, yaw and zoom, so only the position moves.
	/// </summary>
	public static void GoTo(Vector3 pos){
		trTranslate.localPosition 	= Vector3.zero;
		
		posDestination	= pos;
		rotDestination	= new Vector3(trRotateX.localEulerAngles.x, trRotateY.eulerAngles.y, 0);
		zoomDestination = trCamera.localPosition.z;
		goToSpeed		= 1;
		
		AutoInit();
	}
	#endregion
	
	#region CameraCore_Auto();
	
	public static float progression = 0;

	/// <summary>
	/// Throws away any pending pan offset rather than folding it into the root, so the start
	/// position is read from the yaw node alone.
	/// </summary>
	private static void AutoInit(){
		trTranslate.localPosition 	= Vector3.zero;
		
		isAuto 		= true;
		goTo		= true;
		progression = 0;
		
		posCurrent	= trRotateY.position;
		rotCurrent	= new Vector3(trRotateX.localEulerAngles.x, trRotateY.eulerAngles.y, 0);
		zoomCurrent	= trCamera.localPosition.z;
	}
	
	private static void ResetAutoMode(){
		isAuto 		= false;
		goTo		= false;
		
		SetCoefMoveWithDistance();
	}
	#endregion
	
	#region CameraCore_SetCoefMoveWithDistance();
	
	/// <summary>
	/// The depth divided by -10 gives, for example, 4 at -40, 2 at -20 and 0.5 at -5; it is
	/// multiplied by 4 on smartphone. The check skips the work before Start has created the camera.
	/// </summary>
	private static void SetCoefMoveWithDistance(){
		if(trCamera){
			coefMoveWithDistance = trCamera.localPosition.z / -10;
			
			if(ControllerCore.isSmartphone){
				coefMoveWithDistance *= 4;
			}
			
			print(coefMoveWithDistance);
		}
	}
	#endregion
}
