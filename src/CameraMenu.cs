/*
 * Creates an orthographic menu camera with an audio listener under the GUI stock object, placed at
 * y 1 and looking straight down. SetRatio needs Start first; it changes the view size by
 * screen-ratio flag, and a later matching flag overrides an earlier one.
 */
using UnityEngine;

public class CameraMenu : MonoBehaviour {

	public static GameObject	go;
	public static Transform		tr;
	public static Camera 		camera;
	public static AudioListener	audioListener;
	
	#region CameraMenu_Start();
	
	public static void Start () {
		go				= new GameObject("CameraMenu");
		tr 				= go.transform;
		tr.parent 		= ObjectList.goGUIStock.transform;
		tr.position		= new Vector3(0, 1, 0);
		tr.eulerAngles 	= new Vector3(90, 180, 0);

		audioListener	= go.AddComponent<AudioListener>();
		camera					= go.AddComponent<Camera>();
		camera.backgroundColor 	= Color.black;
		camera.orthographic		= true;
		camera.farClipPlane		= 10;
		
		camera.orthographicSize	= 0.31f;
	}
	
	public static void SetRatio () {
		if(_GuiCore.isIpadRatio){
			camera.orthographicSize	= 0.41f;
		}
		
		if(_GuiCore.isIphoneRatio){
			camera.orthographicSize	= 0.36f;
		}
		
		if(_GuiCore.isIphone5Ratio){
			camera.orthographicSize	= 0.3f;
		}
	}
	#endregion
}
