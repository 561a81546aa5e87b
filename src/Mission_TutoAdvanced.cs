/*
 * Runs the advanced tutorial as a step machine keyed on Game.datas.mission.currentStep, and each
 * Update call runs only the branch for the current step. Message steps fill messageBoxA and call
 * _MissionManager.WaitForTouchScreen. Goal steps do one-time setup behind
 * _MissionManager.stepInitDone and then move on to a check step. The check step either calls
 * NextStep or drops back so the counter text refreshes. Targets live in the shared
 * _MissionManager.countTest, which also selects a branch of its own. Update must be called
 * repeatedly, because waiting steps only test a condition.
 */
using UnityEngine;

public class Mission_TutoAdvanced : MonoBehaviour {

		
	/// <summary>
	/// Game.datas.duration value after which step 18 recounts upgraded towers. It is set to
	/// duration plus 1, so a count runs at most once per unit of duration.
	/// </summary>
	private static float timing 		= 0;
	/// <summary>
	/// Latest count of allies with type 4 and level 4, shown as the numerator of the step 17
	/// message. It stays 0 until step 18 first counts.
	/// </summary>
	private static int towerUpgradedCount	= 0;
	
	public static void Update()
	{
		if(Game.datas.mission.currentStep == 0)
		{
			// Locks the sub-menu, selling, waves and ally buttons before the first message. These
			// lines run again on every call until the step changes.
			TouchSelection_Asset.showSubMenu = false;
			TouchSelection_Asset.enableSell = false;
			Game.datas.waveRun = false;
			GUI_Allies.FrozenState(true);

			GUI_InGameInstruction.messageBoxA.EditText(true, LanguageManager.tutoAdvanced["Welcome"]);
			GUI_InGameInstruction.messageBoxA.Reset();
			GUI_InGameInstruction.messageBoxA.centerTop 		= true;
			GUI_InGameInstruction.messageBoxA.SetRectBGC(_GuiCore.coefSize * 50f  , _GuiCore.coefSize * 200f);
			GUI_InGameInstruction.messageBoxA.isActive 			= true;
			
			_MissionManager.WaitForTouchScreen();
		}
		else if(Game.datas.mission.currentStep == 2)
		{
			GUI_InGameInstruction.messageBoxA.EditText(true, LanguageManager.tutoAdvanced["Upgrade"]);
			
			GUI_InGameInstruction.messageBoxA.SetRectBGC(_GuiCore.coefSize * 50f  , _GuiCore.coefSize * 200f);
			GUI_InGameInstruction.messageBoxA.isActive 			= true;
	
			_MissionManager.WaitForTouchScreen();
		}
		else if(Game.datas.mission.currentStep == 4)
		{
			// Runs on every entry to step 4, including each return from step 6, so the
			// built/target count stays current. The setup below runs only once, because
			// stepInitDone stays true.
			GUI_InGameInstruction.messageBoxA.EditText(false, LanguageManager.tutoAdvanced["ExtractorBuild"]+" : "+Game.datas.structureCash+"/"+_MissionManager.countTest);
				
			if(!_MissionManager.stepInitDone)
			{
				Game.datas.buttonFrozen[1] = false;	
				CameraCore.GoTo(new Vector3(-3f,0f,1f),new Vector3(50,0,0));

				GUI_InGameInstruction.messageBoxA.SetRectBGC(_GuiCore.coefSize * 50f  , _GuiCore.coefSize * 100f);
				GUI_InGameInstruction.messageBoxA.isActive 			= true;
				GUI_InGameInstruction.selectorBottom.rect.width 	= _GuiCore.coefSize * 150f;
				GUI_InGameInstruction.selectorBottom.rect.height 	= _GuiCore.coefSize * 300f;
				GUI_InGameInstruction.selectorBottom.rect.x 		= GUI_Allies.buttonLS[1].rect.x;
				// Puts the highlight's bottom edge 200*coefSize above the screen bottom. With
				// coefSize 1 on a 1080-high screen, y = 1080 - 300 - 200 = 580.
				GUI_InGameInstruction.selectorBottom.rect.y 		= _GuiCore.screenSize.y-GUI_InGameInstruction.selectorBottom.rect.height-_GuiCore.coefSize*200f;
				GUI_InGameInstruction.selectorBottom.isActive 		= true;

				// Setting 5 here also means step 5 is handled by the countTest branch below,
				// because that branch is tested before steps 6 and later.
				_MissionManager.countTest 					= 5;
				_MissionManager.stepInitDone					= true;
			}
			
			Game.datas.mission.currentStep += 1;
		}
		else if(Game.datas.mission.currentStep == _MissionManager.countTest)
		{
			// Reached at step 5 while countTest is 5. It waits until a placement is in progress,
			// then moves to the check at step 6.
			if(AppRun.isAddingNewAsset) Game.datas.mission.currentStep += 1;
		}
		else if(Game.datas.mission.currentStep == 6)
		{
			// Needs an exact match with 5 extractors, so a count above 5 never matches. While a
			// placement is in progress the step holds. Otherwise it goes back 2 to step 4, which
			// refreshes the counter and waits at step 5 again.
			if(Game.datas.structureCash == _MissionManager.countTest)
				_MissionManager.NextStep();
			else if(!AppRun.isAddingNewAsset)
				Game.datas.mission.currentStep -= 2;
		}		
		else if(Game.datas.mission.currentStep == 7)
		{
			// The energy figures are rebuilt on every call, so they follow changes while the step
			// waits for a touch.
			GUI_InGameInstruction.messageBoxA.EditText(true, LanguageManager.tutoAdvanced["EnergyOut"]+" >> "+Game.datas.energyUsed+"/"+ Game.datas.energySlot );

			if(!_MissionManager.stepInitDone)
			{	
				GUI_InGameStats.showWindow 					= true;
				TouchSelection_Asset.showSubMenu			= true;
				GUI_Allies.FrozenState(true);

				GUI_InGameInstruction.messageBoxA.SetRectBGC(_GuiCore.coefSize * 100f  , _GuiCore.coefSize * 100f);
				GUI_InGameInstruction.messageBoxA.isActive 			= true;
				GUI_InGameStats.showWindow   =  true;
				
				_MissionManager.stepInitDone					= true;
			}
			
			_MissionManager.WaitForTouchScreen();
		}
		else if(Game.datas.mission.currentStep == 9)
		{
			GUI_InGameInstruction.messageBoxA.EditText(false, LanguageManager.tutoAdvanced["EnergyClick"]);
	
			if(!_MissionManager.stepInitDone)
			{		
				TouchSelection_Asset.showSubMenu			= true;
				GUI_Allies.FrozenState(true);
				GUI_InGameInstruction.messageBoxA.SetRectBGC(_GuiCore.coefSize * 100f  , _GuiCore.coefSize * 100f);
				GUI_InGameInstruction.messageBoxA.isActive 			= true;
				
				GUI_InGame.SpeedLabel(SpeedManager.Reset());
				CameraCore.GoTo(new Vector3(0f,0f,-2.1f),new Vector3(50f,0,0),-7f);
				
				_MissionManager.stepInitDone					= true;	
			}
				
			Game.datas.mission.currentStep += 1;
		}
		else if(Game.datas.mission.currentStep == 10)
		{
			// Waits until TouchSelection_Asset.show is set before moving on.
			if(TouchSelection_Asset.show)
				_MissionManager.NextStep();
		}
		else if(Game.datas.mission.currentStep == 11)
		{
			GUI_InGameInstruction.messageBoxA.EditText(false, LanguageManager.tutoAdvanced["EnergyUpgrade"]+" : "+Game.datas.energySlot+"/"+ _MissionManager.countTest);

			if(!_MissionManager.stepInitDone)
			{								
				GUI_InGameInstruction.messageBoxA.SetRectBGC(_GuiCore.coefSize * 100f  , _GuiCore.coefSize * 100f);
				GUI_InGameInstruction.messageBoxA.isActive 			= true;
				
				// Target compared for exact equality with Game.datas.energySlot at step 12.
				_MissionManager.countTest					= 125;
				_MissionManager.stepInitDone					= true;	
			}
				
			Game.datas.mission.currentStep += 1;
		}
		else if(Game.datas.mission.currentStep == 12)
		{
			// Outside a placement, going back to step 11 refreshes the slot text, and step 11
			// returns here. The two steps alternate each call until the value equals 125.
			if(Game.datas.energySlot == _MissionManager.countTest)
				_MissionManager.NextStep();
			else if(!AppRun.isAddingNewAsset)
				Game.datas.mission.currentStep -= 1;
		}
		else if(Game.datas.mission.currentStep == 13)
		{
			GUI_InGameInstruction.messageBoxA.EditText(false, LanguageManager.tutoAdvanced["ExtractorUpgrade"]+" : "+Cash.slot+"/"+ _MissionManager.countTest);

			if(!_MissionManager.stepInitDone)
			{
				GUI_InGameInstruction.messageBoxA.SetRectBGC(_GuiCore.coefSize * 100f  , _GuiCore.coefSize * 100f);
				GUI_InGameInstruction.messageBoxA.isActive 			= true;
				GUI_InGame.SpeedLabel(SpeedManager.Reset());

				CameraCore.GoTo(new Vector3(-5.5f, 0f, 1),new Vector3(50f,-90f,0), -8f);
				
				// Target for Cash.slot at step 14, also compared for exact equality.
				_MissionManager.countTest					= 21;
				_MissionManager.stepInitDone				= true;	
			}
				
			Game.datas.mission.currentStep += 1;
		}
		else if(Game.datas.mission.currentStep == 14)
		{
			if(Cash.slot == _MissionManager.countTest)
				_MissionManager.NextStep();
			else if(!AppRun.isAddingNewAsset)
				Game.datas.mission.currentStep -= 1;
		}
		else if(Game.datas.mission.currentStep == 15)
		{
			// Sets GUI_InGameStats.buttonPressed on every call of this step while the stats window
			// is hidden.
			if(!GUI_InGameStats.showWindow)
				GUI_InGameStats.buttonPressed 	= true;

			GUI_InGameInstruction.messageBoxA.EditText(true, LanguageManager.tutoAdvanced["ExtractorDone"] +"\n");

			GUI_InGameInstruction.messageBoxA.SetRectBGC(_GuiCore.coefSize * 50f  , _GuiCore.coefSize * 100f);
			GUI_InGameInstruction.messageBoxA.isActive 			= true;
			_MissionManager.WaitForTouchScreen();
		}
		else if(Game.datas.mission.currentStep == 17)
		{
			GUI_InGameInstruction.messageBoxA.EditText(false, LanguageManager.tutoAdvanced["TowerUpgrade"]+" : "+towerUpgradedCount+"/"+ _MissionManager.countTest);
				
			if(!_MissionManager.stepInitDone)
			{
				GUI_InGameStats.showWindow					= true;
				GUI_InGameInstruction.messageBoxA.SetRectBGC(_GuiCore.coefSize * 50f  , _GuiCore.coefSize * 100f);
				GUI_InGameInstruction.messageBoxA.isActive 			= true;
				GUI_InGame.SpeedLabel(SpeedManager.Reset());

				CameraCore.GoTo(new Vector3(3f, 0f, 2f),new Vector3(50f,-90f,0), -12);				
				
				_MissionManager.countTest					= 10;
				_MissionManager.stepInitDone				= true;
				
				// Starts the one-unit wait before step 18 does its first count.
				timing = Game.datas.duration + 1f;
			}
				
			Game.datas.mission.currentStep += 1;
		}
		else if(Game.datas.mission.currentStep == 18)
		{
			// Recounts only once duration passes timing, then moves timing one unit further on. A
			// failed check returns to step 17, which refreshes the text and sends control back
			// here. Step 17 leaves timing untouched because stepInitDone is still true.
			if(Game.datas.duration > timing)
			{
				timing = Game.datas.duration + 1f;

				// Zeroed before each count, so the displayed value is a fresh total rather than a
				// running sum.
				towerUpgradedCount = 0;
				foreach(SD_IA _ass in Allies.all) {
					if(_ass.type == 4 && _ass.level == 4)
						towerUpgradedCount ++;
				}
				
				
				// Needs at least 10 such allies.
				if(towerUpgradedCount >= _MissionManager.countTest)
					_MissionManager.NextStep();
				else
					Game.datas.mission.currentStep -= 1;
			}
		}
		else if(Game.datas.mission.currentStep == 19)
		{
			GUI_InGameInstruction.messageBoxA.EditText(false, LanguageManager.tutoAdvanced["Creature"]);
				
			if(!_MissionManager.stepInitDone)
			{
				GUI_InGame.SpeedLabel(SpeedManager.Reset());
				GUI_Allies.FrozenState(false);
				GUI_InGameInstruction.messageBoxA.SetRectBGC(_GuiCore.coefSize * 100f  , _GuiCore.screenSize.y-_GuiCore.coefSize * 400f);
				GUI_InGameInstruction.messageBoxA.isActive 			= true;
				// Before the forced wave, resets waveCount to 1 and sets the AreaManager bounds to
				// x 0..10 and y -5..5.
				Game.datas.waveCount 						= 1;
				
				AreaManager.min.x		= 0;			AreaManager.max.x		=  10;
				AreaManager.min.y		= -5;			AreaManager.max.y		=  5;
		
				// The end check at step 20 compares mobKilled with 100, the same value passed here
				// as the second argument.
				Wave.ForceWaveSingleType(1,100,2);
				GUI_InGame.SpeedLabel(SpeedManager.Reset());
				CameraCore.GoTo(new Vector3(9f, 0f, 4f),new Vector3(10f,0,0), -12);	
				
				_MissionManager.stepInitDone					= true;
			}
				
			Game.datas.mission.currentStep += 1;
		}
		else if(Game.datas.mission.currentStep == 20)
		{
			// The automatic camera is switched on again on every call while the step waits for the
			// kill total.
			CameraCore.isAuto = true;
			if(Game.datas.mobKilled >= 100)
				_MissionManager.End();
		}
	}
}
