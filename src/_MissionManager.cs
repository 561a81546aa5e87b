/*
 * Drives the active mission from a component that Start creates disabled and State switches on.
 * Each frame, Update hands tutorials to their step scripts and, for other missions, asks
 * _MissionType whether the goals are met. Game.datas.mission.currentStep is the shared progress
 * counter: WaitForTouchScreen and NextStep advance it. OnGUI turns a tap into NextStep, or into
 * Done once End has set done. SetMission must run when play starts, to reset the step, the waves
 * and the checks.
 */
using UnityEngine;

public class _MissionManager : MonoBehaviour {

	public bool waitForTouchScreen;
	public static GameObject go;
	public static _MissionManager component;
	public static SD_Mission mission;
	public static float countCurrent;//Nb of moves, taps, etc..
	public static int countTest;//Nb of tests requiered to success the step
	/// <summary>
	/// Lets a step's repeating branch run its layout only once; NextStep clears it.
	/// </summary>
	public static bool stepInitDone;
	public static bool missionStarted;

	public static bool allowMissionInfo;
	public static float tmpDelay;
	/// <summary>
	/// Set by End; it stops Update and makes the next tap call Done instead of NextStep.
	/// </summary>
	public static bool done=false;

	public static void Start(){
		go = new GameObject ("Script_MissionManager");
		go.transform.parent = ObjectList.trScript;
		component = go.AddComponent<_MissionManager> ();
		component.enabled = false;
	}

	void Update(){
		// Skipped while paused or after End, so no tutorial step or goal check runs in those
		// states.
		if (!AppRun.isGamePaused && done==false) {
			if(Game.datas.mission.key == "TutoIntro"){			Mission_TutoIntro.Update();}
			else if(Game.datas.mission.key == "TutoBasic"){			Mission_TutoBasic.Update();}
			else if(Game.datas.mission.key == "TutoAdvanced"){		Mission_TutoAdvanced.Update();}
			else if(_MissionType.Check(mission)==true){	End();}		
		}
	}
    
	void OnGUI(){
        // Nothing is drawn while loading or while the camera is automatic.
        if (!AppRun.isLoading && !CameraCore.isAuto)
        {
            if (waitForTouchScreen) InstructionWindow();
            else GUI_InGameInstruction.OnGUI();
        }
	}

	public static void InstructionWindow(){//Tap to proceed
        
		// A true result from the instruction GUI counts as the tap.
		if (GUI_InGameInstruction.OnGUI()) {
			if(done)Done();
			else NextStep ();
		}
	}

	public static bool TouchScreen(){
		if (Input.GetMouseButtonDown(0))return true;
		else return false;
	}

	public static void WaitForTouchScreen(){
		// Advancing first means the calling branch is not entered again. The step after it has no
		// branch, so progress waits on OnGUI.
		Game.datas.mission.currentStep ++;
		component.waitForTouchScreen = true;
	}

	public static void NextStep(){
		component.waitForTouchScreen = false;

		// Only the first NextStep of a mission turns the weather on; SetMission clears
		// missionStarted.
		if (!missionStarted) {
			WeatherCore.State(true);
			missionStarted = true;
		}

		GUI_InGame.SpeedLabel (SpeedManager.Reset ());
		countCurrent = 0;
		stepInitDone = false;
		GUI_InGameInstruction.Reset ();
		Game.datas.mission.currentStep ++;
	}
	
	public static void End(){
		// With done set further down, the tap on this message reaches Done rather than NextStep.
		component.waitForTouchScreen = true;

		Game.datas.buttonFrozen[2] = false;

		GUI_InGameInstruction.messageBoxA.EditText(true, "\n-------------    "+LanguageManager.misc["MissionComplete"].ToUpper()+"    -------------\n");
		GUI_InGameInstruction.messageBoxA.Reset();        
		GUI_InGameInstruction.messageBoxA.centerMiddle = true;
		GUI_InGameInstruction.messageBoxA.SetRectBGC(200*_GuiCore.coefSize,200*_GuiCore.coefSize);
		GUI_InGameInstruction.messageBoxA.isActive = true;		

		Game.datas.mission.currentStep ++;
		tmpDelay = Time.time + 2f; //2sec pour afficher le message bg et laisser courrir les mobs
		Game.datas.waveRun = false;//On stop la venue des mobs
		Game.datas.doNight = false;
		done=true;
		CameraCore.isAuto = false;
		Enemies.KillAll ();
	}
	
	public static void Done(){//Mission is a sucess, leave Ingame

		Game.datas.mission.done = true;
		PlayerPref.SaveMissions();		
		Game.LeaveToMainMenu();

		GUI_MenuMissions.Init();
		GUI_InGame.active = false;

		// Disables the component, which stops both Update and OnGUI.
		State(false);
		Debug.Log ("_MissionManager.Done() >> OUT ");
	}

	public static void SetMission(){//Gameplay is started

		_MissionAssets.Init();
		missionStarted = false;

		mission = Game.datas.mission;
		// Restarting at step 0 makes the tutorials begin at their first branch.
		mission.currentStep = 0;

		Game.datas.waveDelay = mission.waveDelay;
		Game.datas.waveNext = mission.waveDelay;
		
		done = false;
		State(true);		
		stepInitDone = false;

		// Only non-tutorial missions show the goal summary. It calls WaitForTouchScreen and sets
		// timeScale to 0 until the tap.
		if(Game.datas.mission.key != "TutoIntro" 
			  && Game.datas.mission.key != "TutoBasic" 
			  && Game.datas.mission.key != "TutoAdvanced"){
			allowMissionInfo = true;
			ShowDescription();
		}
		else allowMissionInfo = false;

		// A mission wave delay of 0 keeps waves from running.
		if(Game.datas.mission.waveDelay == 0) Game.datas.waveRun = false;
		else Game.datas.waveRun = true;

		// Zeroing nextCheck lets the first goal check run as soon as the duration is positive.
		_MissionType.Reset();
	}

	public static void ShowDescription(){
		WaitForTouchScreen();
		string goals = "\n";

		if(mission.typeCash == true)goals += ExtraDescription(LanguageManager.stats["CashEarned"],	Game.datas.cash,		Game.datas.mission.cashEnd);
		if(mission.typeWave == true)goals += ExtraDescription(LanguageManager.stats["Waves"], 		Game.datas.waveCount,	Game.datas.mission.waveEnd);
		
		if(mission.typeClock == true){
			goals += ExtraDescription(LanguageManager.misc["Days"], 	Game.datas.dayCount,	Game.datas.mission.dayEnd);
			goals += ExtraDescription(LanguageManager.misc["Time"], 	Game.datas.clock,		Game.datas.mission.timeEnd);
		}

		if(mission.typeLight == true)goals += ExtraDescription(LanguageManager.stats[ "StrutureLight"],	 	_MissionType.lightCount,		Game.datas.mission.lightEnd);
		if(mission.typeExtrator == true)goals += ExtraDescription(LanguageManager.stats[ "StructureCash"], 		_MissionType.extractorCount,	Game.datas.mission.extractorEnd);
		if(mission.typeEnergy == true)goals += ExtraDescription(LanguageManager.stats[ "StructureEnergy"], 		_MissionType.energyCount,	Game.datas.mission.energyEnd);

		if(mission.typeTowerShort == true)goals += ExtraDescription(LanguageManager.stats[ "StructureTowerShort"], 	_MissionType.towerShortCount,	Game.datas.mission.towerShortEnd);
		if(mission.typeTowerLong == true)goals += ExtraDescription(LanguageManager.stats[ "StructureTowerLong"], 	_MissionType.towerLongCount,	Game.datas.mission.towerLongEnd);
		if(mission.borderMapEnd == true)goals += ExtraDescription(LanguageManager.misc["BorderMapOccupation"], 		_MissionType.bordermapRate,		0);

		GUI_InGameInstruction.messageBoxA.EditText(true, mission.descriptionStart+goals);

		GUI_InGameInstruction.messageBoxA.Reset();
		GUI_InGameInstruction.messageBoxA.centerMiddle = true;
		GUI_InGameInstruction.messageBoxA.SetRectBGC(50*_GuiCore.coefSize,300*_GuiCore.coefSize);
		GUI_InGameInstruction.messageBoxA.isActive = true;

		Time.timeScale = 0;
	}

	/// <summary>
	/// Shows progress as current/goal, or as a percentage when the goal is 0 or less. A wave goal
	/// with 3 of 10 reads "Waves : 3/10", and the border map line, which is always passed 0, reads
	/// like "42%".
	/// </summary>
	static string ExtraDescription(string label, float current, float goal){
		string desc = "\n\t "+label+" : "+current;

		if(goal > 0)desc +=  "/"+goal;
		else desc += "%";

		return desc;
	}

	public static void State(bool state){
		GUI_InGameInstruction.Reset();
		// Requires Start to have created the component.
		component.enabled = state;
	}
}
