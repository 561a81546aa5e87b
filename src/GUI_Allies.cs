/*
 * Builds one purchase button for each ally template except lib[0] and handles them. Button number
 * i, counted from 1, maps to Allies.lib[i] and to Game.datas.buttonFrozen[i-1]. Start must run
 * before Init because it sets buttonSize, and Allies.Init must run first so lib is loaded. Update
 * turns clicks into purchases, and OnGUI draws each button as selected, available or unavailable.
 */
using UnityEngine;
using System.Collections.Generic;

public class GUI_Allies : MonoBehaviour {
	public static bool _isReady;
	//GUI
	public static List<SD_GUI_ButtonAllie> buttonLS;
	/// <summary>
	/// 200 scaled by _GuiCore.coefSize.
	/// </summary>
	public static float buttonSize;
	
	//Foreach
	static int i;
	static float startPosX;
	static float privatePosX;

	/// <summary>
	/// Number, counted from 1, of the button last bought; it is highlighted while the player is
	/// placing that asset.
	/// </summary>
	static int selected;	
	
	public static void Start(){
		buttonSize = 200 * _GuiCore.coefSize;
	}
	
	public static void Init(string setName){
		buttonLS = new List<SD_GUI_ButtonAllie>();

		// Starts at 1, so lib[0] never gets a button. With five templates, buttons 1 to 4 are
		// stored at buttonLS[0] to buttonLS[3].
		for (i=1; i<Allies.lib.Count; i++) {
			// Guis
			string suffix = "GUI_" + setName + "_" + Allies.lib[i].name + "_";
			string resourcepath = "GUI/" + setName + "/" + suffix;
			buttonLS.Add(new SD_GUI_ButtonAllie(){
				texDefault =  Resources.Load (resourcepath + "Default") as Texture,
				texOn = Resources.Load (resourcepath + "On") as Texture,
				texOff = Resources.Load (resourcepath + "Off") as Texture,
				go = new GameObject(suffix),
			});
			
			// Buttons sit in one row; with a buttonSize of 100, button 3 starts at x 200, and y is
			// always buttonSize.
			buttonLS[i-1].SetRect(_GuiCore.screenSize, new Rect(buttonSize * (i-1), buttonSize, buttonSize, buttonSize));

			// Gos
			buttonLS[i-1].SetGo().transform.parent = ObjectList.goGUIStock.transform;			
		}
		InitForScreenRotation ();
		_isReady = true;
	}
	
	/// <summary>
	/// The counter starts at 1 so it matches the lib index used by BuyAsset.
	/// </summary>
	public static void Update () {
		int i=1;
		if(Input.GetMouseButtonDown(0)) {
			foreach(SD_GUI_ButtonAllie bl in buttonLS){
				if(bl.guiTexture.HitTest( Input.mousePosition)){ BuyAsset(i); }
				i++;
			}
		}
	}
	/// <summary>
	/// The selected button uses the On texture while an asset is being added; the others use
	/// Default when affordable and not frozen, and Off otherwise.
	/// </summary>
	public static void OnGUI(){
		int i=1;
		foreach(SD_GUI_ButtonAllie bl in buttonLS){
			if(AppRun.isAddingNewAsset && selected == i){
				GUI.DrawTexture(bl.rect, bl.texOn, ScaleMode.ScaleToFit);
			}else if(IconState(i)){
				GUI.DrawTexture(bl.rect, bl.texDefault, ScaleMode.ScaleToFit);
			}else {
				GUI.DrawTexture(bl.rect, bl.texOff, ScaleMode.ScaleToFit);
			}
			i++;
		}
	}
	/// <summary>
	/// Sets the first buttonLS.Count entries of buttonFrozen, so that array must be at least that
	/// long.
	/// </summary>
	public static void FrozenState(bool state){
		if (buttonLS != null && Game.datas != null) {
			for( int i=0; i<buttonLS.Count; i++){
				Game.datas.buttonFrozen[i] = state;
			}
		}
	}
	
	/// <summary>
	/// Add creates a preview entry at the origin at level 1; it becomes a real structure only
	/// through Allies.ValidNew. The range indicator uses seek.radius, not radiusDefault.
	/// </summary>
	private static void BuyAsset(int i){
		if(CanBuy(i)){			
			selected = i;

			SD_IA ia = Allies.Add (i, Vector3.zero, 1);
			if(ia.seek != null){
				MenuAssetSelect.areaRange.Set(ia.go, ia.seek.radius);	
			}else {
				MenuAssetSelect.areaRange.State(false);
			}
			
			ObjectList.goSubMenuAssets.SendMessage("Show", false);
			AppRun.isAddingNewAsset = true;
			AppRun.canDropAsset = true;
			AddAsset.Reset(true);
			Sfx.Play("MenuAllieClick");
			if(GUI_MenuOptions.checkboxGridShow.state){
				Grid.component.State(true);
			}
		}
	}	
	
	static private bool IconState(int i){
		if(!Game.datas.buttonFrozen[i-1] && (HaveCash(i) && HaveEnergy(i))){
			return true;
		}else{	
			return false;
		}
	}	
	/// <summary>
	/// A frozen button fails without any message. Otherwise cash is checked before energy, so only
	/// one of the two warnings is ever shown.
	/// </summary>
	static bool CanBuy(int i){
		if(Game.datas.buttonFrozen[i-1]){
			return false;
		}else{	
			if(HaveCash(i)){
				if(HaveEnergy(i)){
					return true;
				}else{
					GUI_InGameStats.NoEnergy();
				}
			}else{
				GUI_InGameStats.NoCash();
			}
		}
		return false;
	}	
	/// <summary>
	/// An equal amount passes, so 50 cash buys an item priced 50.
	/// </summary>
	static bool HaveCash(int i){
		if(Game.datas.cash >= Allies.lib[i].priceDefault){
			return true;
		}else{
			return false;
		}
	}
	/// <summary>
	/// Type 3 needs no energy. Otherwise it checks energySlot &gt; energyUsed − energy, where a
	/// cost is below 0: with 10 slots, 8 used and an energy of −3, 10 &gt; 11 fails.
	/// </summary>
	static bool HaveEnergy(int i){
		if(Allies.lib[i].type == SD_IA.Type.special){
			return true;
		}
		if(Game.datas.energySlot > Game.datas.energyUsed - Allies.lib[i].energy){
			return true;
		}		
		return false;
	}
	
	public static void InitForScreenRotation(){		
		foreach(SD_GUI_ButtonAllie bl in buttonLS){
			bl.InitForScreenRotation (_GUI.isVerticalScreen);
		}
	}
}
