/*
 * Loads and caches the in-game asset selection interface for a set: the area range display, the
 * selector object, and the level-up and sell pop-up parts with their text meshes and materials.
 * Init reloads only when the set name changes, then hides the selector. SetSelector parents the
 * selector to an object and shows it, and SelectorLookAtCamera turns its inner part toward the
 * camera. Init must run before the other calls, since they read the fields it fills.
 */
using UnityEngine;

public class MenuAssetSelect : MonoBehaviour
{
	// Property
	public static SD_AreaRange areaRange;

	public static GameObject goAssetSelection;
	static GameObject goAssetSelectionSub;

	public static GameObject goSell;
	public static GameObject goLvlUp;
	public static GameObject goUnits;
	public static GameObject goSelector;
	
	public static GameObject goLvlUpCashSlot;
	public static GameObject goSellCashSlot;
	
	static Transform trAssetSelection;
	static Transform trAssetSelectionSub;
	
	public static TextMesh txtLvlUpCash;
	public static TextMesh txtLvlUpCashSlot;
	public static TextMesh txtLvlUpEnergy;
	
	public static TextMesh txtSellCash;
	public static TextMesh txtSellCashSlot;
	public static TextMesh txtSellEnergy;
	
	public static Material matTxtLvlUpCash;
	public static Material matTxtLvlUpCashSlot;
	public static Material matTxtLvlUpEnergy;
	
	public static Material matTxtSellCash;
	public static Material matTxtSellCashSlot;
	public static Material matTxtSellEnergy;
	
	static string resourceRoot = "Assets/Interface/";
	static string currentSetName;
	
	// Method
	public static void Init(string setName){
		// A repeated set name keeps the existing objects and loads nothing, but the selector is
		// still hidden below.
		if(setName != currentSetName){
			currentSetName = setName;
		
			areaRange = new SD_AreaRange();
			areaRange.Start(Instantiate(Resources.Load(resourceRoot+setName+"/AreaRange")) as GameObject);
	
	
			goAssetSelection = Instantiate(Resources.Load(resourceRoot+setName+"/AssetSelection")) as GameObject;
			// GameObject.Find returns active objects only, so each named object must be active in
			// the scene at this point.
			goAssetSelectionSub = GameObject.Find("AssetSelectionSub");
			goSell = GameObject.Find("OBJ_PopUpMenu_Sell");
			goLvlUp = GameObject.Find("OBJ_PopUpMenu_LvlUp");
			goSelector = GameObject.Find("OBJ_PopUpMenu_Selector");
	
			// The parent/child path picks the CashSlot under the named pop-up, since both pop-ups
			// hold a child with this name.
			goLvlUpCashSlot = GameObject.Find(goLvlUp.name+"/OBJ_PopUpMenu_CashSlot");
			goSellCashSlot = GameObject.Find(goSell.name+"/OBJ_PopUpMenu_CashSlot");
	
			// This is the Sub object's transform, not goAssetSelection's, so LookAt turns only
			// that inner part.
			trAssetSelection = goAssetSelectionSub.transform;
			
			GameObject goTmp;
			
			goTmp = GameObject.Find("Text_LvlUp_Cash");
			txtLvlUpCash = goTmp.GetComponent<TextMesh>();
			// Renderer.material gives a per-object instance, so tinting one text leaves the other
			// texts unchanged.
			matTxtLvlUpCash = goTmp.transform.GetComponent<MeshRenderer>().material;
			
			goTmp = GameObject.Find("Text_LvlUp_CashSlot");
			txtLvlUpCashSlot = goTmp.GetComponent<TextMesh>();
			matTxtLvlUpCashSlot = goTmp.transform.GetComponent<MeshRenderer>().material;

			goTmp = GameObject.Find("Text_LvlUp_Units");
			txtLvlUpEnergy = goTmp.GetComponent<TextMesh>();
			matTxtLvlUpEnergy = goTmp.transform.GetComponent<MeshRenderer>().material;
			
			goTmp = GameObject.Find("Text_Sell_Cash");
			txtSellCash = goTmp.GetComponent<TextMesh>();
			matTxtSellCash = goTmp.transform.GetComponent<MeshRenderer>().material;
			
			goTmp = GameObject.Find("Text_Sell_CashSlot");
			txtSellCashSlot = goTmp.GetComponent<TextMesh>();
			matTxtSellCashSlot = goTmp.transform.GetComponent<MeshRenderer>().material;

			goTmp = GameObject.Find("Text_Sell_Units");
			txtSellEnergy = goTmp.GetComponent<TextMesh>();
			matTxtSellEnergy = goTmp.transform.GetComponent<MeshRenderer>().material;
		}

		DisableSelector();

	}

	public static void SelectorLookAtCamera(){
		Vector3 camPosition = CameraCore.trCamera.position;
		if(trAssetSelection){
			trAssetSelection.LookAt(new Vector3(camPosition.x,0,camPosition.z));
		}
		trAssetSelection.LookAt(camPosition);
	}

	public static void SetSelector(GameObject goParent,Vector3 scale){
		if(goAssetSelection){
			if(goParent){
				goAssetSelection.transform.parent = goParent.transform;
			}else{
				goAssetSelection.transform.parent = null;
			}
			// Sits 0.1 above the parent's origin. With no parent, the local position is the world
			// position (0, 0.1, 0).
			goAssetSelection.transform.localPosition = new Vector3(0,0.1f,0);
			goAssetSelection.SetActive(true);
		}
	}
	
	public static void DisableSelector(){
		if(goAssetSelection)
			goAssetSelection.SetActive(false);
	}
}
