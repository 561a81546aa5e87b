/*
 * Runs the introductory tutorial as a step machine keyed on Game.datas.mission.currentStep, and is
 * called by _MissionManager.Update each frame that the game is not paused and the mission is not
 * done. Even steps draw or refresh an instruction and then advance to the following odd step. That
 * odd step measures player input and either calls NextStep or steps back, so display and
 * measurement alternate from frame to frame. Info steps call WaitForTouchScreen, which moves to an
 * odd step that has no branch here, so nothing runs until a tap triggers NextStep. stepInitDone
 * makes each step's layout run once, and NextStep clears it.
 */
using UnityEngine;

public class Mission_TutoIntro : MonoBehaviour {

	public static bool pauseMenuEnd;

    static string instruction;

	public Mission_TutoIntro(){}

	public static void Update(){

		//Step[0] >> info - Welcome

		if (Game.datas.mission.currentStep == 0) {

			TouchSelection_Asset.showSubMenu = false;

			// Stops waves and sets a very long wave delay so that no wave starts while the
			// tutorial runs.
			Game.datas.waveRun = false;
			Game.datas.waveDelay = 9999999;//Inf
        
			GUI_InGameStats.showWindow = false;
			GUI_Allies.FrozenState(true);
            GUI_InGameStats.isFrozen = true;

			GUI_InGameInstruction.messageBoxA.Reset();
			GUI_InGameInstruction.messageBoxA.centerMiddle = true;

			GUI_InGameInstruction.messageBoxA.EditText(true, LanguageManager.tutoIntro["Welcome"]);
			GUI_InGameInstruction.messageBoxA.SetRectBGC(50*_GuiCore.coefSize,300*_GuiCore.coefSize);
			GUI_InGameInstruction.messageBoxA.isActive = true;

			// Moves to step 1, which has no branch, so the welcome box stays up until a tap calls
			// NextStep and lands on step 2.
			_MissionManager.WaitForTouchScreen();
		}
		
		//Step[1] >> info - Move

		else if (Game.datas.mission.currentStep == 2) {
			// The target scales with screen size: with coefSize 1.5 it is 1200 on smartphone, and
			// the desktop branch below lowers it to 600.
			_MissionManager.countTest = (int)(_GuiCore.coefSize*800);
			
			instruction = LanguageManager.tutoIntro["Move"]+" : \n";
			if(ControllerCore.isDesktop){
				instruction += LanguageManager.tutoIntro["MoveDesktop"];
				_MissionManager.countTest = (int)(_GuiCore.coefSize*400);
			}
			else if (ControllerCore.isSmartphone){
				instruction += LanguageManager.tutoIntro["MoveSmartphone"];
			}
			
			instruction += "\n\n   "+LanguageManager.tutoIntro["MoveObjective"] +" >> " + _MissionManager.countCurrent +"/"+ _MissionManager.countTest;
			
			GUI_InGameInstruction.messageBoxA.EditText(false,instruction);
			
			// This even step reruns every other frame while the player works, so the layout is
			// applied once and only the text is refreshed each time.
			if(!_MissionManager.stepInitDone){
				// _MissionManager.OnGUI draws instructions only while CameraCore.isAuto is false.
				CameraCore.isAuto = false;

				GUI_InGameInstruction.messageBoxA.Reset();
				GUI_InGameInstruction.messageBoxA.centerTop = true;
				
				GUI_InGameInstruction.messageBoxA.SetRectBGC(0,0);
				GUI_InGameInstruction.messageBoxA.isActive = true;	
				
				_MissionManager.stepInitDone = true;
			}
			
			Game.datas.mission.currentStep ++;
		}
		
		else if(Game.datas.mission.currentStep == 3){
			// CeilToInt of the absolute value turns any nonzero movement into at least one point:
			// a coefficient of -0.2 adds 1, 2.3 adds 3, and no movement adds 0.
			_MissionManager.countCurrent += Mathf.CeilToInt(Mathf.Abs(ControllerCore.TranslateCoef()));
			
			// Reaching the target goes through NextStep, which zeros countCurrent and advances to
			// the next even step. Otherwise the step drops back one to redraw the updated count.
			if(_MissionManager.countCurrent >= _MissionManager.countTest){
				_MissionManager.NextStep();
			}
			else Game.datas.mission.currentStep --;
		}
		
		//Step[2] >> info - Rotation

		else if (Game.datas.mission.currentStep == 4) {
			_MissionManager.countTest = (int)(_GuiCore.coefSize*800);
			
			instruction = LanguageManager.tutoIntro["Rotation"]+" :\n";
			if(ControllerCore.isDesktop)
				instruction += LanguageManager.tutoIntro["RotationDesktop"];
			else if (ControllerCore.isSmartphone)
				instruction += LanguageManager.tutoIntro["RotationSmartphone"];
			
			instruction += "\n\n   "+LanguageManager.tutoIntro["RotationObjective"] +" >> " + _MissionManager.countCurrent +"/"+ _MissionManager.countTest;
			
			GUI_InGameInstruction.messageBoxA.EditText(false,instruction);
			
			if(!_MissionManager.stepInitDone){
				GUI_InGameInstruction.messageBoxA.SetRectBGC(50*_GuiCore.coefSize,300*_GuiCore.coefSize);
				GUI_InGameInstruction.messageBoxA.isActive = true;	
				
				_MissionManager.stepInitDone = true;
			}

			Game.datas.mission.currentStep ++;
		}
		
		else if(Game.datas.mission.currentStep == 5){
			_MissionManager.countCurrent += Mathf.CeilToInt(Mathf.Abs(ControllerCore.OrbitCoef()));
			
			if(_MissionManager.countCurrent >= _MissionManager.countTest){
				_MissionManager.NextStep();
			}
			else Game.datas.mission.currentStep --;
		}
		
		//Step[3] >> Zoom

		else if (Game.datas.mission.currentStep == 6) {
			instruction = LanguageManager.tutoIntro["Zoom"]+"\n";;
			// Unlike the earlier steps, countTest is set only inside these platform branches, as
			// 100 or 600 times coefSize.
			if(ControllerCore.isDesktop){
				instruction += LanguageManager.tutoIntro["ZoomDesktop"];
				_MissionManager.countTest = (int)(_GuiCore.coefSize*100);
			}
			else if(ControllerCore.isSmartphone){
				instruction += LanguageManager.tutoIntro["ZoomSmartphone"];
				_MissionManager.countTest = (int)(_GuiCore.coefSize*600);
			}
			
			instruction += "\n\n   "+LanguageManager.tutoIntro["ZoomObjective"] +" >> " + _MissionManager.countCurrent +"/"+ _MissionManager.countTest;
			
			GUI_InGameInstruction.messageBoxA.EditText(false,instruction);
			
			if(!_MissionManager.stepInitDone){
				GUI_InGameInstruction.messageBoxA.SetRectBGC(50*_GuiCore.coefSize,300*_GuiCore.coefSize);
				GUI_InGameInstruction.messageBoxA.isActive = true;	
				
				_MissionManager.stepInitDone = true;
			}
			
			Game.datas.mission.currentStep ++;
		}
		
		else if(Game.datas.mission.currentStep == 7){
			_MissionManager.countCurrent += Mathf.CeilToInt(Mathf.Abs(ControllerCore.ZoomCoef()));
			
			if(_MissionManager.countCurrent >= _MissionManager.countTest){
				_MissionManager.NextStep();
			}
			else Game.datas.mission.currentStep --;
		}
		
		else if (Game.datas.mission.currentStep == 8) {
			// Step 8 shows the congratulation box and waits for a tap, which leads to step 10.
			GUI_InGameInstruction.messageBoxA.EditText(true, LanguageManager.tutoIntro["Congrats"]);
			GUI_InGameInstruction.messageBoxA.SetRectBGC(50*_GuiCore.coefSize,300*_GuiCore.coefSize);
			GUI_InGameInstruction.messageBoxA.isActive = true;
			
			_MissionManager.WaitForTouchScreen();
		}
	
		//Step[8] >> info - Speed
		
		else if (Game.datas.mission.currentStep == 10) {
			// Jumps by two, from 10 straight to 12.
			Game.datas.mission.currentStep += 2;
		}
		
		else if (Game.datas.mission.currentStep == 12) {
			// The text ends with the current Time.timeScale and a closing parenthesis, and it is
			// redrawn every other frame, so the shown speed follows changes.
			GUI_InGameInstruction.messageBoxA.EditText(false,LanguageManager.tutoIntro["Speed"]+Time.timeScale+")");
			
			if(!_MissionManager.stepInitDone){
				CameraCore.GoTo(new Vector3(-1,0,8), new Vector3(30,30,0), -7);
				
				GUI_InGameInstruction.messageBoxA.SetRectBGC(50*_GuiCore.coefSize,450*_GuiCore.coefSize);
				GUI_InGameInstruction.messageBoxA.isActive = true;	
				
				GUI_InGameInstruction.selectorTopRight.rect.width = _GuiCore.coefSize*300;
				GUI_InGameInstruction.selectorTopRight.rect.height = _GuiCore.coefSize*300;
				
				// Places the selector below the speed button and left of it. With screen width
				// 1920, button width 200 and coefSize 1, the 300-wide selector starts at x 1420.
				GUI_InGameInstruction.selectorTopRight.rect.x = _GuiCore.screenSize.x - GUI_InGame.rect_ButtonSpeed.width - GUI_InGameInstruction.selectorTopRight.rect.width;
				GUI_InGameInstruction.selectorTopRight.rect.y = GUI_InGame.rect_ButtonSpeed.y + GUI_InGame.rect_ButtonSpeed.height;
				
				GUI_InGameInstruction.selectorTopRight.isActive = true;
				
				_MissionManager.stepInitDone = true;
			}

			Game.datas.mission.currentStep ++;
		}
		
		else if (Game.datas.mission.currentStep == 13) {
			// Advances only when the game speed is exactly 4; any other speed returns to step 12.
			if(Time.timeScale == 4){
				_MissionManager.NextStep();
			}
			else Game.datas.mission.currentStep --;
		}
		
		else if (Game.datas.mission.currentStep == 14) {
			Game.datas.buttonFrozen[2] = false;
			
			GUI_InGameInstruction.messageBoxA.EditText(true, LanguageManager.tutoIntro["SpeedEnd"]+"\n");
			GUI_InGameInstruction.messageBoxA.SetRectBGC(50*_GuiCore.coefSize,400*_GuiCore.coefSize);
			GUI_InGameInstruction.messageBoxA.isActive = true;
			
			// The tap on this box moves through NextStep to step 16.
			_MissionManager.WaitForTouchScreen();
		}
		
		//Conclusion
		
		else if (Game.datas.mission.currentStep == 16) {
			// End advances the step past 16 and sets done, so this branch runs once.
			_MissionManager.End();
		}
	}
}
