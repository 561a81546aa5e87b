/*
 * Runs the basic tutorial as a step machine keyed on Game.datas.mission.currentStep, one branch
 * per Update call. Message steps fill GUI_InGameInstruction.messageBoxA and wait for a touch
 * through _MissionManager. Each build step places Spot_Awhite markers through _MissionAssets,
 * unfreezes one ally button and points selectorBottom at it. It then alternates with a check step
 * until the structure count matches. The player opens the stats window, which is frozen while it
 * is explained. Two forced waves follow the turret builds, and End is called once the kill total
 * reaches 51.
 */
using UnityEngine;

public class Mission_TutoBasic : MonoBehaviour {

	public static void Update()
	{
		if(Game.datas.mission.currentStep == 0)
		{
			
			TouchSelection_Asset.showSubMenu = false;
			Game.datas.waveRun = false;
			// Turns waveRun off and sets a very large waveDelay before anything else. The only
			// waves started in this file are the forced ones at steps 12 and 26.
			Game.datas.waveDelay = 9999999;
			GUI_Allies.FrozenState(true);
			
			GUI_InGameStats.Reset();
			// Stats stay frozen during the welcome text. Step 2 unfreezes them so the player can
			// open the window.
			GUI_InGameStats.isFrozen =true;
			
			GUI_InGameInstruction.messageBoxA.EditText(true, LanguageManager.tutoBasic["Welcome"]);
			GUI_InGameInstruction.messageBoxA.Reset();
			GUI_InGameInstruction.messageBoxA.centerMiddle 		= true;
			GUI_InGameInstruction.messageBoxA.SetRectBGC(0,0);
			GUI_InGameInstruction.messageBoxA.isActive 			= true;
			
			_MissionManager.WaitForTouchScreen();
		}
		else if(Game.datas.mission.currentStep == 2)
		{
			GUI_InGameStats.isFrozen = false;
			
			GUI_InGameInstruction.selectorBottomRight.rect.width 	= _GuiCore.coefSize * 500f;
			GUI_InGameInstruction.selectorBottomRight.rect.height 	= _GuiCore.coefSize * 500f;
			// Places the highlight directly left of the stats window, with its right edge at
			// rectWindow.x.
			GUI_InGameInstruction.selectorBottomRight.rect.x 		= GUI_InGameStats.rectWindow.x - GUI_InGameInstruction.selectorBottomRight.rect.width;
			// Puts the bottom edge rectButton.height above the screen bottom. For example, with
			// coefSize 1, a 1080 screen and a 100 button, y = 1080 - 500 - 100 = 480.
			GUI_InGameInstruction.selectorBottomRight.rect.y 		= _GuiCore.screenSize.y-GUI_InGameInstruction.selectorBottomRight.rect.height-GUI_InGameStats.rectButton.height;
			GUI_InGameInstruction.selectorBottomRight.isActive 		= true;
			
			GUI_InGameInstruction.messageBoxA.EditText(false, LanguageManager.tutoBasic["Stats"] +"\n");
			GUI_InGameInstruction.messageBoxA.Reset();
			GUI_InGameInstruction.messageBoxA.centerTop 		= false;
			// x is measured back from the right screen edge. A 1920-wide screen with coefSize 1
			// starts the box at 520.
			GUI_InGameInstruction.messageBoxA.SetRectBGC(_GuiCore.screenSize.x-1400f*_GuiCore.coefSize  , 500f * _GuiCore.coefSize);
			GUI_InGameInstruction.messageBoxA.isActive 			= true;
			
			Game.datas.mission.currentStep += 1;
		}
		else if(Game.datas.mission.currentStep == 3)
		{
			// Advances only once the player opens the stats window, then freezes the window for
			// the description.
			if(GUI_InGameStats.isOpen)
			{
				GUI_InGameStats.isFrozen = true;
				Game.datas.mission.currentStep += 1;
			}
		}
		else if(Game.datas.mission.currentStep == 4)
		{
			// Freeze is set again on every call of step 4, not only once.
			GUI_InGameStats.isFrozen = true;
			GUI_InGameInstruction.messageBoxA.EditText(true, LanguageManager.tutoBasic["StatsDescription"]);
			GUI_InGameInstruction.messageBoxA.centerTop 		= true;
			GUI_InGameInstruction.messageBoxA.SetRectBGC(0,0);
			GUI_InGameInstruction.messageBoxA.isActive 			= true;
			
			
			GUI_InGameInstruction.selectorBottomRight.rect.width 	= _GuiCore.coefSize * 400f;
			GUI_InGameInstruction.selectorBottomRight.rect.height 	= _GuiCore.coefSize * 400f;
			// Moves a smaller highlight so its right edge sits at rectWindow.x + rectButton.width
			// and its bottom edge at rectWindow.y.
			GUI_InGameInstruction.selectorBottomRight.rect.x 		= GUI_InGameStats.rectWindow.x + GUI_InGameStats.rectButton.width - GUI_InGameInstruction.selectorBottomRight.rect.width;
			GUI_InGameInstruction.selectorBottomRight.rect.y 		= GUI_InGameStats.rectWindow.y-GUI_InGameInstruction.selectorBottomRight.rect.height;
			GUI_InGameInstruction.selectorBottomRight.isActive 		= true;
			
			
			_MissionManager.WaitForTouchScreen();
		}
		else if(Game.datas.mission.currentStep == 6)
		{
			GUI_InGameInstruction.messageBoxA.EditText(true, LanguageManager.tutoBasic["Cash"]);
			GUI_InGameInstruction.messageBoxA.SetRectBGC(_GuiCore.coefSize * 50f  , _GuiCore.screenSize.y-_GuiCore.coefSize * 600f);
			
			GUI_InGameInstruction.messageBoxA.isActive 			= true;
			_MissionManager.WaitForTouchScreen();
		}
		else if(Game.datas.mission.currentStep == 8)
		{
			GUI_InGameInstruction.messageBoxA.EditText(false, LanguageManager.tutoBasic["CashBuild"]+" : "+Game.datas.structureCash+"/"+_MissionManager.countTest);
	
			if(!_MissionManager.stepInitDone)
			{
				// Clears earlier markers, then places four spots. They form a 2 by 2 square, 1
				// unit apart, around x -5, z 0.
				_MissionAssets.DisableType("Spot_Awhite");
				_MissionAssets.Request("Spot_Awhite",new Vector3(-5.5f, 0.01f, 0.5f));
				_MissionAssets.Request("Spot_Awhite",new Vector3(-5.5f, 0.01f, -0.5f));
				_MissionAssets.Request("Spot_Awhite",new Vector3(-4.5f, 0.01f, -0.5f));
				_MissionAssets.Request("Spot_Awhite",new Vector3(-4.5f, 0.01f, 0.5f));
	
				// Step 9 needs exactly 4 cash structures; the same value is the message
				// denominator.
				_MissionManager.countTest 						= 4;
				GUI_InGameInstruction.messageBoxA.SetRectBGC(_GuiCore.coefSize * 100f  , _GuiCore.coefSize * 100f);
				GUI_InGameInstruction.messageBoxA.isActive 		= true;

				// Unfreezes only button 1, and selectorBottom is then aligned with that button's
				// x.
				Game.datas.buttonFrozen[1] = false;	
				GUI_InGameInstruction.selectorBottom.rect.width 	= _GuiCore.coefSize * 150f;
				GUI_InGameInstruction.selectorBottom.rect.height 	= _GuiCore.coefSize * 300f;
				GUI_InGameInstruction.selectorBottom.rect.x 		= GUI_Allies.buttonLS[1].rect.x;
				GUI_InGameInstruction.selectorBottom.rect.y 		= _GuiCore.screenSize.y-GUI_InGameInstruction.selectorBottom.rect.height-_GuiCore.coefSize*200f;
				GUI_InGameInstruction.selectorBottom.isActive 		= true;
				CameraCore.GoTo(new Vector3(-5f, 0f, 3));
				_MissionManager.stepInitDone					= true;
			}
			
			Game.datas.mission.currentStep += 1;
		}
		else if(Game.datas.mission.currentStep == 9)
		{
			// While a placement is in progress the step holds. Otherwise it drops back to 8, which
			// refreshes the count and returns here, so steps 8 and 9 alternate until the count is
			// 4. A count above 4 never matches.
			if(Game.datas.structureCash == _MissionManager.countTest)
				_MissionManager.NextStep();
			else if(!AppRun.isAddingNewAsset)
				Game.datas.mission.currentStep -= 1;
		}
		else if(Game.datas.mission.currentStep == 10)
		{
			// The text and box position are refreshed on every pass, outside the one-time setup.
			GUI_InGameInstruction.messageBoxA.EditText(false, LanguageManager.tutoBasic["TurretBuild"] + " : "+ Game.datas.structureTowerShort + "/1" );
			GUI_InGameInstruction.messageBoxA.SetRectBGC(_GuiCore.coefSize * 100f  , _GuiCore.coefSize * 100f);

			if(!_MissionManager.stepInitDone)
			{
				_MissionAssets.DisableType("Spot_Awhite");
				_MissionAssets.Request("Spot_Awhite",new Vector3(-6.5f, 0.01f, 0.5f));
				Game.datas.buttonFrozen[3] = false;	
				
				GUI_InGameInstruction.messageBoxA.isActive 		= true;
				GUI_InGameInstruction.selectorBottom.rect.width 	= _GuiCore.coefSize * 150f;
				GUI_InGameInstruction.selectorBottom.rect.height 	= _GuiCore.coefSize * 300f;
				GUI_InGameInstruction.selectorBottom.rect.x 		= GUI_Allies.buttonLS[3].rect.x;
				GUI_InGameInstruction.selectorBottom.rect.y 		= _GuiCore.screenSize.y-GUI_InGameInstruction.selectorBottom.rect.height-_GuiCore.coefSize*200f;
				GUI_InGameInstruction.selectorBottom.isActive 		= true;
				
				CameraCore.GoTo(new Vector3(-6f, 0f, 3));
				
				_MissionManager.stepInitDone					= true;
			}
			
			Game.datas.mission.currentStep += 1;
		}
		else if(Game.datas.mission.currentStep == 11)
		{
			// Unlike step 9, this check ignores AppRun.isAddingNewAsset. Any call without exactly
			// one short tower returns to step 10.
			if(Game.datas.structureTowerShort == 1)
				_MissionManager.NextStep();
			else
				Game.datas.mission.currentStep -= 1;
		}
		else if(Game.datas.mission.currentStep == 12)
		{
			GUI_InGame.SpeedLabel(SpeedManager.Reset());
			Game.datas.waveRun = false;
			Game.datas.buttonFrozen[3] = false;	
			GUI_InGameInstruction.messageBoxA.EditText(false, LanguageManager.tutoBasic["Creature1"]);
			_MissionAssets.DisableType("Spot_Awhite");
			GUI_InGameInstruction.messageBoxA.SetRectBGC(_GuiCore.coefSize * 100f  , _GuiCore.screenSize.y-_GuiCore.coefSize * 400f);
			GUI_InGameInstruction.messageBoxA.isActive 			= true;
			CameraCore.GoTo(new Vector3(-5f, 0f, 0));
			// Both y bounds are set to 0 before this first wave; step 26 widens them to -2..2.
			AreaManager.min.y		= 0;			AreaManager.max.y		=  0;
			
			// Step 13 waits for mobKilled to equal 1, the second argument given here.
			Wave.ForceWaveSingleType(1,1,3);
			Game.datas.mission.currentStep += 1;
		}
		else if(Game.datas.mission.currentStep == 13)
		{
			// Turns the automatic camera on every call; step 14 switches it off again.
			CameraCore.isAuto = true;
			if(Game.datas.mobKilled == 1)
			{
				Game.datas.mission.currentStep += 1;
				CameraCore.isAuto = true;
			}
		}
		else if(Game.datas.mission.currentStep == 14)	//14 ---------
		{
			// Logs on every call while this step waits for a touch.
			Debug.Log("in");

			GUI_InGame.SpeedLabel(SpeedManager.Reset());

			CameraCore.isAuto = false;
			GUI_InGameInstruction.messageBoxA.EditText(true, LanguageManager.tutoBasic["Congrats"]+"\n");
			// x is half the screen width minus 200*coefSize. A 1920-wide screen with coefSize 1
			// gives 760.
			GUI_InGameInstruction.messageBoxA.SetRectBGC(_GuiCore.screenSize.x/2-200f*_GuiCore.coefSize  , 400f * _GuiCore.coefSize);
			GUI_InGameInstruction.messageBoxA.isActive 			= true;
			_MissionManager.WaitForTouchScreen();
		}
		else if(Game.datas.mission.currentStep == 16)	//16 ---------
		{
			// If the stats window is already open, this jumps by 2 to step 18, skipping the prompt
			// at 17. Otherwise it shows the prompt once and moves to 17 to wait.
			if(GUI_InGameStats.isOpen)
				Game.datas.mission.currentStep += 2;
			else{
					GUI_InGameInstruction.messageBoxA.EditText(false,"\n"+LanguageManager.tutoBasic["ToOpenStats"]+"\n");
					
					GUI_InGameInstruction.messageBoxA.SetRectBGC(_GuiCore.coefSize * 200f  , _GuiCore.screenSize.y-_GuiCore.coefSize * 1000f);
					GUI_InGameInstruction.messageBoxA.isActive 			= true;
					Game.datas.mission.currentStep += 1;
			}
			
			
		}
		else if(Game.datas.mission.currentStep == 17)
		{
			if(GUI_InGameStats.isOpen)
			{
				// Freezes the window as soon as it opens, as step 3 does.
				GUI_InGameStats.isFrozen = true;
				Game.datas.mission.currentStep += 1;
			}			
		}
		else if(Game.datas.mission.currentStep == 18)
		{
			GUI_InGameStats.isFrozen = true;
			GUI_InGameInstruction.messageBoxA.EditText(true, LanguageManager.tutoBasic["EnergyOut"]+"... >> "+Game.datas.energyUsed+"/"+ Game.datas.energySlot );
			GUI_InGameInstruction.messageBoxA.SetRectBGC(_GuiCore.coefSize * 200f  , _GuiCore.coefSize * 200f);
			GUI_InGameInstruction.messageBoxA.isActive 			= true;
			
			_MissionManager.WaitForTouchScreen();
		}
		else if(Game.datas.mission.currentStep == 20)	//20 ---------
		{
			// Target of 8 energy structures, the same literal that step 21 checks.
			GUI_InGameInstruction.messageBoxA.EditText(false, LanguageManager.tutoBasic["EnergyBuild"]+" : "+ Game.datas.structureEnergy + "/8" );

			if(!_MissionManager.stepInitDone)
			{
				_MissionAssets.DisableType("Spot_Awhite");
				// Five markers in a row along z -2.5, from x -1.5 to 2.5, spaced 1 unit apart.
				_MissionAssets.Request("Spot_Awhite",new Vector3(-1.5f, 0.01f, -2.5f));
				_MissionAssets.Request("Spot_Awhite",new Vector3(-0.5f, 0.01f, -2.5f));
				_MissionAssets.Request("Spot_Awhite",new Vector3(0.5f, 0.01f, -2.5f));
				_MissionAssets.Request("Spot_Awhite",new Vector3(1.5f, 0.01f, -2.5f));
				_MissionAssets.Request("Spot_Awhite",new Vector3(2.5f, 0.01f, -2.5f));
				GUI_Allies.FrozenState(true);
				Game.datas.buttonFrozen[2] = false;
				
				GUI_InGameInstruction.messageBoxA.SetRectBGC(_GuiCore.coefSize * 200f  , _GuiCore.coefSize * 200f);
				GUI_InGameInstruction.messageBoxA.isActive 		= true;
				CameraCore.GoTo(new Vector3(0f, 0f, 0f));
				_MissionManager.stepInitDone					= true;
			}
			
			Game.datas.mission.currentStep += 1;
		}
		else if(Game.datas.mission.currentStep == 21)
		{
			// Requires exactly 8 and has no placement check, so steps 20 and 21 alternate on every
			// call until the count holds.
			if(Game.datas.structureEnergy == 8)
				_MissionManager.NextStep();
			else
				Game.datas.mission.currentStep -= 1;
		}
		else if(Game.datas.mission.currentStep == 22)
		{
			// Removes the energy markers, locks button 2 again and unlocks button 4 for the next
			// build.
			_MissionAssets.DisableType("Spot_Awhite");
			Game.datas.buttonFrozen[2] = true;
			Game.datas.buttonFrozen[4] = false;

			GUI_InGameInstruction.messageBoxA.EditText(true, LanguageManager.tutoBasic["EnergyResult"]+" >> "+Game.datas.energyUsed+"/"+ Game.datas.energySlot + LanguageManager.tutoBasic["EnergyEnd"]);
			GUI_InGameInstruction.messageBoxA.SetRectBGC(_GuiCore.coefSize * 200f  , _GuiCore.coefSize * 200f);
			GUI_InGameInstruction.messageBoxA.isActive 			= true;
			
			_MissionManager.WaitForTouchScreen();
		}
		else if(Game.datas.mission.currentStep == 24)	//24 ---------
		{
			GUI_InGameInstruction.messageBoxA.EditText(false, LanguageManager.tutoBasic["Rocket"] + " : "+ Game.datas.structureTowerLong + "/1" );

			if(!_MissionManager.stepInitDone)
			{
				Game.datas.buttonFrozen[4] = false;	
				// Places one marker without calling DisableType first; the last DisableType call
				// ran at step 22.
				_MissionAssets.Request("Spot_Awhite",new Vector3(-5.5f, 0.01f, -1.5f));
				GUI_InGameInstruction.messageBoxA.SetRectBGC(_GuiCore.coefSize * 200f  , _GuiCore.coefSize * 200f);
				GUI_InGameInstruction.messageBoxA.isActive 			= true;
				
				GUI_InGameInstruction.selectorBottom.rect.width 	= _GuiCore.coefSize * 150f;
				GUI_InGameInstruction.selectorBottom.rect.height 	= _GuiCore.coefSize * 300f;
				GUI_InGameInstruction.selectorBottom.rect.x 		= GUI_Allies.buttonLS[4].rect.x;
				GUI_InGameInstruction.selectorBottom.rect.y 		= _GuiCore.screenSize.y-GUI_InGameInstruction.selectorBottom.rect.height-_GuiCore.coefSize*200f;
				GUI_InGameInstruction.selectorBottom.isActive 		= true;
				CameraCore.GoTo(new Vector3(-6f, 0f, 3));
				_MissionManager.stepInitDone				= true;
			}
			
			Game.datas.mission.currentStep += 1;
		}
		else if(Game.datas.mission.currentStep == 25)
		{
			// Needs exactly one long tower; otherwise it returns to 24 to refresh the text.
			if(Game.datas.structureTowerLong == 1)
				_MissionManager.NextStep();
			else
				Game.datas.mission.currentStep -= 1;
		}
		else if(Game.datas.mission.currentStep == 26)	//26 ---------
		{
			GUI_InGame.SpeedLabel(SpeedManager.Reset());
			_MissionAssets.DisableType("Spot_Awhite");
			// Unfreezes the ally buttons before the final wave.
			GUI_Allies.FrozenState(false);
			GUI_InGameInstruction.messageBoxA.EditText(false, LanguageManager.tutoBasic["Creature2"]);
			GUI_InGameInstruction.messageBoxA.SetRectBGC(_GuiCore.coefSize * 100f  , _GuiCore.screenSize.y-_GuiCore.coefSize * 400f);
			GUI_InGameInstruction.messageBoxA.isActive 			= true;
			
			CameraCore.GoTo(new Vector3(-5f, 0f, 0));
			// Widens the y bounds from 0..0, set at step 12, to -2..2 before the second forced
			// wave.
			AreaManager.min.y		= -2;			AreaManager.max.y		=  2;
			
			// Starts the second forced wave. Its second argument, 50, plus the 1 from step 12,
			// gives the 51 checked at step 27.
			Wave.ForceWaveSingleType(1,50,3);
			Game.datas.mission.currentStep += 1;
			CameraCore.isAuto = true;
		}
		else if(Game.datas.mission.currentStep == 27)	//27 ---------
		{
			GUI_InGame.SpeedLabel(SpeedManager.Reset());
			// The kill total must reach 51 for End to be called. The speed label is reset
			// on every call while waiting.
			if(Game.datas.mobKilled >= 51)
				_MissionManager.End();
		}		
	}
}
