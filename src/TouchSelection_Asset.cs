/*
 * Handles taps on allied assets while the game runs unpaused and no asset is being placed. A
 * single-finger touch start is cast into the scene: a hit on the sub-menu sells or levels up the
 * selected asset, a hit on an ally selects it and fills in sell and level-up prices and its range
 * circle, and a miss clears the selection. The selected ia and the computed prices persist between
 * taps, so the buttons act on the last asset selected.
 */
using UnityEngine;

public class TouchSelection_Asset : MonoBehaviour
{
	Ray touchRay;
	RaycastHit touchHit;
	public LayerMask lmAllie, lmSubMenu, lmLevel;
	SD_IA ia;
	/// <summary>
	/// Prices computed for the selected asset by SetPriceLvlUp and SetPriceSell and charged when
	/// the buttons are tapped.
	/// </summary>
	int priceLvlUp;
	short units;
	int priceSell;
	/// <summary>
	/// True while an asset is selected; Update then keeps the selector facing the camera.
	/// </summary>
	public static bool show;
	/// <summary>
	/// When false, showSubMenu hides both buttons on selection; enableSell false hides only the
	/// sell button.
	/// </summary>
	public static bool showSubMenu = true;
	public static bool enableSell = true;
	static Color colorPositive = new Color(0,1,1);
	static Color colorNegative = new Color(1,0,0);
	void Update(){
		if(!AppRun.isAddingNewAsset && AppRun.isGameStarted && !AppRun.isGamePaused){
			WaitForClick();
			if(show) MenuAssetSelect.SelectorLookAtCamera();
		}
	}
	void WaitForClick(){
		// Only a single touch in its Began phase starts a selection.
		if(Input.touchCount == 1){
			Touch touch = Input.touches[0];
			if(touch.phase == TouchPhase.Began){
				touchRay = CameraCore.camera.ScreenPointToRay(touch.position);
				RaycastSelector();
			}
		}
	}
	void RaycastSelector(){
		// Ally hits are gathered first, but the sub-menu raycast is checked before them, so a
		// button lying over an ally acts as a button.
		RaycastHit[] hits = Physics.RaycastAll(touchRay, 1000f, lmAllie);
		if(Physics.Raycast(touchRay, out touchHit, 1000f, lmSubMenu)){
			GameObject go = touchHit.collider.gameObject;
			// Selling pays out priceSell as last computed for the selected ia, then closes the
			// selection.
			if(go == MenuAssetSelect.goSell){
				ia.Sell(priceSell);
				Show(false);
				Sfx.Play("StructureSold");
			}else if(go == MenuAssetSelect.goLvlUp){
				// Level-up needs enough cash and energy; afterwards the button state, both prices
				// and the range circle are refreshed for the new level.
				if(HaveCash()){
					if(HaveEnergy()){
						ia.LevelUp(priceLvlUp);
						LevelTest(ia);
						SetPriceLvlUp();
						SetPriceSell();
						Sfx.Play("StructureLvlUp");
						if(ia.seek != null) MenuAssetSelect.areaRange.Set(ia.go, ia.seek.radius);
					}else GUI_InGameStats.NoEnergy();
				}else{
					GUI_InGameStats.NoCash();
				}
			}else{
				// A sub-menu hit on neither button closes the selector.
				MenuAssetSelect.DisableSelector();
			}
		}else if(hits.Length > 0){
			// Only the first RaycastAll hit is used; Unity does not guarantee the order of those
			// hits.
			GameObject go = hits[0].collider.collider.gameObject;
			ia = IAManager.GetFromCollider(hits[0].collider);
			if(ia != null && ia.isAllie){
				show = true;
				// Assets with a seek range show it as a circle; others hide the range display.
				if(ia.seek != null) MenuAssetSelect.areaRange.Set(ia.go, ia.seek.radius);
				else {
					MenuAssetSelect.areaRange.State(false);
				}
				if(showSubMenu){
					// Only these five types get buttons; players get sell but no level-up, and
					// enableSell false hides sell for all of them.
					if(ia.type == SD_IA.Type.tower || ia.type == SD_IA.Type.structure || ia.type == SD_IA.Type.special || ia.type == SD_IA.Type.player || ia.type == SD_IA.Type.mobile){
						// SetPriceLvlUp also calls SetPriceSell, so at max level only the sell
						// price is filled in, by the next line.
						if(LevelTest(ia)) SetPriceLvlUp();
						SetPriceSell();
						MenuAssetSelect.goSell.SetActive(true);
						if(ia.type == SD_IA.Type.player)MenuAssetSelect.goLvlUp.SetActive(false);
						if(!enableSell)MenuAssetSelect.goSell.SetActive(false);
					}else {
						MenuAssetSelect.goLvlUp.SetActive(false);
						MenuAssetSelect.goSell.SetActive(false);
					}
				}else{
					MenuAssetSelect.goLvlUp.SetActive(false);
					MenuAssetSelect.goSell.SetActive(false);
				}
				// The selector is scaled by ia.size on x and z, so size 2 gives (2, 1, 2).
				MenuAssetSelect.SetSelector(go, new Vector3(ia.size, 1, ia.size) );
			}else Debug.LogWarning("Selected Asset is not an Allie");
		}else Show(false);
	}
	/// <summary>
	/// Shows the level-up button and returns true only while level is below levelMax; level 3 of 3
	/// hides it.
	/// </summary>
	bool LevelTest(SD_IA ia){
		if(ia.level < ia.levelMax){
			MenuAssetSelect.goLvlUp.SetActive(true);
			return true;
		}else{
			MenuAssetSelect.goLvlUp.SetActive(false);
			return false;
		}
	}
	/// <summary>
	/// Cash suffices when it is at least priceLvlUp, e.g. 50 or more for an asset priced 100.
	/// </summary>
	bool HaveCash(){
		if(priceLvlUp <= Game.datas.cash) return true;
		else return false;
	}
	/// <summary>
	/// Special assets skip the energy check; others pass while energySlot is at least energyUsed
	/// minus ia.energy, e.g. slots 10, used 12, energy 3 gives 10 &gt;= 9.
	/// </summary>
	bool HaveEnergy(){
		if(ia.type == SD_IA.Type.special)return true;
		else if(Game.datas.energySlot >= Game.datas.energyUsed - ia.energy) return true;
		else return false;
	}
	void SetPriceSell(){
		// The refund is price divided by 1.5, truncated: price 100 gives 66.
		priceSell = (int) (ia.price / 1.5f);
		MenuAssetSelect.matTxtSellCash.SetColor("_Color", colorPositive);
		MenuAssetSelect.txtSellCash.text = "+" + priceSell;

		// A positive energy shows as a red minus; zero or negative shows as a cyan plus of its
		// absolute value.
		if(ia.energy>0){
			MenuAssetSelect.txtSellEnergy.text = "-" + ia.energy;
			MenuAssetSelect.matTxtSellEnergy.SetColor("_Color", colorNegative);
		}else{
			MenuAssetSelect.txtSellEnergy.text = "+" + Mathf.Abs(ia.energy);
			MenuAssetSelect.matTxtSellEnergy.SetColor("_Color", colorPositive);
		}

		// Structures also show a cash-slot loss equal to their level.
		if(ia.type == SD_IA.Type.structure){
			MenuAssetSelect.goSellCashSlot.SetActive(true);
			MenuAssetSelect.txtSellCashSlot.text = "-" + ia.level;
			MenuAssetSelect.matTxtSellCashSlot.SetColor("_Color", colorNegative);
		}else MenuAssetSelect.goSellCashSlot.SetActive(false);
	}
	void SetPriceLvlUp(){
		// The cost is half the price with integer division: price 101 gives 50.
		priceLvlUp = ia.price / 2;
		MenuAssetSelect.txtLvlUpCash.text = "-" + priceLvlUp.ToString();
		MenuAssetSelect.matTxtLvlUpCash.SetColor("_Color", colorNegative);
		// A negative energyDefault is shown as is in red; otherwise it gets a plus in cyan.
		if(ia.energyDefault<0){
			MenuAssetSelect.matTxtLvlUpEnergy.SetColor("_Color", colorNegative);
			MenuAssetSelect.txtLvlUpEnergy.text = ia.energyDefault.ToString();
		}else{
			MenuAssetSelect.matTxtLvlUpEnergy.SetColor("_Color", colorPositive);
			MenuAssetSelect.txtLvlUpEnergy.text = "+" + ia.energyDefault.ToString();
		}

		// Structures show a gain of one cash slot per level-up.
		if(ia.type == SD_IA.Type.structure){
			MenuAssetSelect.goLvlUpCashSlot.SetActive(true);
			MenuAssetSelect.txtLvlUpCashSlot.text = "+1";
			MenuAssetSelect.matTxtLvlUpCashSlot.SetColor("_Color", colorPositive);
		}else MenuAssetSelect.goLvlUpCashSlot.SetActive(false);
		SetPriceSell();
	}
	/// <summary>
	/// Only Show(false) acts: it clears show, hides the range circle and disables the selector.
	/// </summary>
	void Show(bool state){
		if(!state) {
			show = false;
			MenuAssetSelect.areaRange.State(false);
			MenuAssetSelect.DisableSelector( );
		}
	}
	/// <summary>
	/// Enabling the component also clears any earlier selection; disabling leaves the menu as it
	/// is.
	/// </summary>
	void State(bool state){
		enabled = state;
		if(state)Show(false);
	}
}
