/*
 * Moves the pending structure in Allies.lastIA under the pointer, then ends its placement.
 * MoveStructure is polled while placing. It calls DetectMove, which casts the TouchRay ray onto
 * the level layer, snaps the structure to the hit object's x and z, and marks the spot valid or
 * invalid through CheckState. The shared AppRun.canDropAsset flag then decides whether a release
 * drops the structure and charges for it, or cancels it. Start must run first, to cache the layer
 * mask and the touch offset.
 */
using UnityEngine;

public class AddAsset : MonoBehaviour
{
	#region Property

	static Ray touchRay;
	static RaycastHit touchHit;
	static Vector3 currentCoord;
	static Vector3 previousCoord;
	static LayerMask lmLevel;
	static Vector2 dropDistance;

	#endregion

	#region Public Method

	public static void Start(){
		// TouchRay adds this offset to the touch position, so the ray starts 200*coefSize pixels
		// above the finger; coefSize 1.5 gives 300.
		dropDistance = new Vector2(0,200f*_GuiCore.coefSize);
		lmLevel = GameObject.Find("Script_TouchSelection_Asset").GetComponent<TouchSelection_Asset>().lmLevel;
		Reset(false);
	}
	
	public static void Reset(bool state){
		previousCoord = Vector3.zero;
		if(state){
			// The structure starts red with canDropAsset false, and DetectMove then places it and
			// checks the spot again.
			SetMaterial(false);
			DetectMove();
			if(GUI_MenuOptions.checkboxGridShow.state){
				Grid.component.State(true);
			}
		}else{
			if(MenuAssetSelect.areaRange!=null)
				MenuAssetSelect.areaRange.State(false);
			Grid.component.State(false);
		}
	}

	/// <summary>
	/// Returns true while placement goes on and false once it has dropped or cancelled. On touch,
	/// any touch count other than one drops.
	/// </summary>
	public static bool MoveStructure(){
		if(ControllerCore.isOuya){}
		if(ControllerCore.isDesktop){
			if(Input.GetAxis("Mouse X")!=0 || Input.GetAxis("Mouse Y")!=0){
				DetectMove();
			}
			if(Input.GetMouseButtonUp(0)){
				Drop();
				return false;
			}else if(Input.GetMouseButtonDown(1)){
				Cancel();
				return false;
			}
		}else if(ControllerCore.isSmartphone){
			if(Input.touchCount==1){
				if(Input.touches[0].phase==TouchPhase.Moved){
					DetectMove();
				}
			}else{
				Drop();
				return false;
			}
		}
		return true;
	}	
	#endregion
	
	#region Private Method

	static bool Drop(){
		if(AppRun.canDropAsset){
			Allies.ValidNew(Allies.lastIA);
			Reset(false);
			EffectsManager.Request("DropStructure_A",Allies.lastIA.goPosition+new Vector3(0,0.3f,0));
			
			// Cash is taken only after a successful drop, so a cancel costs nothing.
			Game.datas.cash -= Allies.lastIA.priceDefault;
			return true;
		}else{
			Cancel();
			return false;
		}
	}

	static void Cancel(){
		Allies.CancelNew(Allies.lastIA);
		Reset(false);
	}

	public static void DetectMove(){
		bool onSpot = TouchRay();
		RaycastHit[] hitLs = Physics.RaycastAll(touchRay,1000,lmLevel);
		if(hitLs.Length>0){
			GameObject goHit = hitLs[0].collider.gameObject;
			Vector3 posHit = goHit.transform.position;
			
			currentCoord = new Vector3(posHit.x,0.01f,posHit.z);

				
			// Acts only when the snapped tile changes, so the move sound plays once per tile
			// rather than every frame.
			if(currentCoord!=previousCoord && Allies.lastIA!=null){
				Allies.lastIA.go.transform.position = currentCoord;
				previousCoord = currentCoord;
				if(onSpot){
					if(StructureManager.IsOpenSpot(posHit,Allies.lastIA)){
						CheckState(true);
					}else{
						CheckState(false);
					}
				}else{
					CheckState(false);
				}
				
				Sfx.Play("StructuveMove");
			}
		}
	}
	
	static bool TouchRay(){
		if(ControllerCore.isDesktop){
			Vector2 mousePosition = Input.mousePosition;
			touchRay = CameraCore.camera.ScreenPointToRay(mousePosition);
			// A pointer over the bottom band of buttons still aims the ray, but the spot is
			// reported as invalid.
			if(mousePosition.y<GUI_Allies.buttonSize)
				return false;
		}else if(ControllerCore.isSmartphone){
			if(Input.touchCount==1){
				Vector2 mousePosition = Input.touches[0].position + dropDistance;
				touchRay = CameraCore.camera.ScreenPointToRay(mousePosition);
				if(mousePosition.y>ControllerCore.touchMax.y)
					return false;
			}else{
				Cancel();
			}
		}
		return true;
	}
	
	public static void CheckState(bool state){
		// Materials are set again only when validity flips. Moving between two open tiles keeps
		// green without reassigning it.
		if(state!=AppRun.canDropAsset){
			SetMaterial(state);
			AppRun.canDropAsset = state;
		}
	}
	
	public static void SetMaterial(bool state){
		if(state){
			foreach(SAMA_MeshInfo meshInfo in Allies.lastIA.meshInfo)
				meshInfo.SetMaterial(AppRun.matGreen);
		}else{
			foreach(SAMA_MeshInfo meshInfo in Allies.lastIA.meshInfo)
				meshInfo.SetMaterial(AppRun.matRed);
			AppRun.canDropAsset = false;
		}
	}
	#endregion
}
