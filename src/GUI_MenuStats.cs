/*
 * Builds and draws a statistics screen with Unity's immediate-mode GUI, listing fifteen labelled
 * stats, each with an optional icon and a value. Start computes the row layout once from
 * _GuiCore.coefSize and must run before either init, because both read rectTitle's height to size
 * the scroll range. InitMenu loads saved all-time and best totals from PlayerStat and shows them
 * in a left and a right window. InitCurrentGame instead reads the live Game.datas counters into a
 * single left window. The currentGame flag set by those inits decides which branch OnGUI draws
 * each frame, and every window renders through StatsMenuTemplate.
 */
using System.Collections.Generic;
using UnityEngine;

public class GUI_MenuStats : MonoBehaviour
{
	/// <summary>
	/// Set true once Start has computed the layout rects.
	/// </summary>
	public static bool _isReady;
	/// <summary>
	/// Every row shares this height, coefSize*60, so with coefSize 1 each row is 60 units tall.
	/// </summary>
	private static Rect rectTitle;
	private static Rect rectName;
	private static Rect rectIcon;
	private static Rect rectLabel;
	
	/// <summary>
	/// Filled by InitMenu (all-time and best) or InitCurrentGame (current game); the window
	/// callbacks read them without null checks, so the matching init must run first.
	/// </summary>
	private static List<SD_GUI_StatsEntry> allTheTimeLs;
	private static List<SD_GUI_StatsEntry> bestLs;
	private static List<SD_GUI_StatsEntry> currentGameLs;
	private static string currentSetName;
	public static bool currentGame;

	public static void Start(){
		// Half of 120 scaled units, used as both the row height and the icon width, so icons are
		// square.
		float topSize = _GuiCore.coefSize*120/2;
		
		rectTitle = new Rect(0,0,GUI_MenuCommon.rectWindowLeft.width,topSize);
				
		rectIcon = new Rect(_GuiCore.coefSize*10,0,topSize,topSize);
		rectName = new Rect(_GuiCore.coefSize*70,0,_GuiCore.coefSize*450,topSize);
		// The value column starts where the name column ends, at coefSize*520.
		rectLabel = new Rect(rectName.x+rectName.width,rectName.y,0,rectName.height);
		// Takes the rest of the left window minus a 100-unit right margin; with coefSize 1 and a
		// 1000-wide window the value column is 1000-520-100 = 380 wide.
		rectLabel.width = GUI_MenuCommon.rectWindowLeft.width-rectLabel.x-_GuiCore.coefSize*100; 
		
		_isReady = true;
	}
	
	public static void InitMenu(){
		if(Game.setName!=currentSetName){currentSetName = Game.setName;}
		// Resource path prefix for the current set, for example "GUI/Set_A/GUI_Set_A_"; entry
		// icons append a name to it.
		string folderRoot = "GUI/"+Game.setName+"/GUI_"+Game.setName+"_";
		
		// The same loader runs twice: an empty suffix reads the all-time totals, and
		// PlayerStat.suffixeBest reads the best-score keys.
		allTheTimeLs = LoadLs("",folderRoot);
		bestLs = LoadLs(PlayerStat.suffixeBest,folderRoot);
		
		// Passes the window height minus the full content height (a title row plus one row per
		// entry); with 15 entries and 60-unit rows that is height - 960, which goes negative once
		// the content is taller than the window.
		GUI_MenuCommon.SetScrollMin((int)(GUI_MenuCommon.rectWindowLeft.height-rectTitle.height*(allTheTimeLs.Count+1)),(int)(GUI_MenuCommon.rectWindowLeft.height-rectTitle.height*(allTheTimeLs.Count+1)));
		
		GUI_MenuCommon.Init();
		
		// OnGUI branches on this flag, so the all-time and best windows show from here on.
		currentGame = false;
		AppRun.isMenuStats = true;
	}
	
	public static void InitCurrentGame(){
		string folderRoot = "GUI/"+Game.setName+"/GUI_"+Game.setName+"_";
		
		currentGameLs = LoadCurrentGameLs(folderRoot);
		
		// Uses the same content-height difference as InitMenu, but the second argument here is -1.
		GUI_MenuCommon.SetScrollMin((int)(GUI_MenuCommon.rectWindowLeft.height-rectTitle.height*(currentGameLs.Count+1)),-1);
		
		GUI_MenuCommon.Init();
		currentGame = true;
		// After game over the menu flag is left untouched; OnGUI then skips the header and draws
		// only the results window.
		if(!AppRun.isGameOver){AppRun.isMenuStats = true;}
	}
	
	public static void OnGUI(){
		// Window ids 1 and 2 keep the left and right windows distinct within one OnGUI pass.
		if(currentGame){
			if(!AppRun.isGameOver){
				GUI_MenuCommon.OnGUI(LanguageManager.stats["Stats"],"",LanguageManager.misc["Back"]);
			}
			GUI.Window(1,GUI_MenuCommon.rectWindowLeft,WindowLeftContentCurrentGame,"",_GUISkin.empty.FindStyle("Window"));
		}
		else{
			GUI_MenuCommon.OnGUI(LanguageManager.stats["Stats"],"",LanguageManager.misc["Back"]);
			GUI.Window(1,GUI_MenuCommon.rectWindowLeft,WindowLeftContentAllTheTime,"",_GUISkin.empty.FindStyle("Window"));
			GUI.Window(2,GUI_MenuCommon.rectWindowRight,WindowRightContentBestScore,"",_GUISkin.empty.FindStyle("Window"));
		}
	}
	
	public static void WindowLeftContentCurrentGame(int index){
		GUI_MenuCommon.VerticalScrollLeft();
		// posY is the left scroll offset, added to every row so the title and entries scroll
		// together.
		StatsMenuTemplate(LanguageManager.stats["Results"],currentGameLs,GUI_MenuCommon.verticalScrollLeft._value);		
	}
	
	private static void WindowLeftContentAllTheTime(int index){
		GUI_MenuCommon.VerticalScrollLeft();
		StatsMenuTemplate(LanguageManager.stats["AllTheTime"],allTheTimeLs,GUI_MenuCommon.verticalScrollLeft._value);		
	}
	
	private static void WindowRightContentBestScore(int index){
		GUI_MenuCommon.VerticalScrollRight();
		StatsMenuTemplate(LanguageManager.stats["BestScores"],bestLs,GUI_MenuCommon.verticalScrollRight._value);		
	}
	
	/// <summary>
	/// Puts the title in row 0 and entry i in row i+1, each shifted by posY; with 60-unit rows and
	/// posY -120, entry 0 lands at y=-60 and entry 2 at y=60 inside the window.
	/// </summary>
	public static void StatsMenuTemplate(string title, List<SD_GUI_StatsEntry> ls, float posY){
		GUI.Label(new Rect(rectTitle.x,rectTitle.y+posY,rectTitle.width,rectTitle.height),title,_GUISkin.main.FindStyle("MenuLabel"));
		for(int i = 0; i<ls.Count; i++){
			// Names are drawn grey, then the color is reset to white so the icon and value keep
			// their own colors.
			GUI.color = new Color(0.4f,0.4f,0.4f,1);
			GUI.Label(new Rect(rectName.x,rectName.y+posY+rectName.height*(i+1),rectName.width,rectName.height),ls[i].name,_GUISkin.main.FindStyle("MenuStatsName"));
			GUI.color = Color.white;
			
			// A Unity object converts to false when missing, so an entry whose texture did not
			// load simply gets no icon.
			if(ls[i].texture){
				GUI.DrawTexture(new Rect(rectIcon.x,rectIcon.y+posY+rectIcon.height*(i+1),rectIcon.width,rectIcon.height),ls[i].texture);
			}
			
			GUI.Label(new Rect(rectLabel.x,rectLabel.y+posY+rectLabel.height*(i+1),rectLabel.width,rectLabel.height),ls[i]._value,_GUISkin.main.FindStyle("MenuStatsCount"));
		}
	}
	
	/// <summary>
	/// Returns fifteen entries in a fixed order; each PlayerStat key is the base stat key plus
	/// suffix, so the all-time and best lists line up row for row.
	/// </summary>
	private static List<SD_GUI_StatsEntry> LoadLs(string suffix, string folderRoot){
		List<SD_GUI_StatsEntry> ls = new List<SD_GUI_StatsEntry>();
			// Time is read as a float and formatted by Timer.HMS; the other rows read ints.
			ls.Add(new SD_GUI_StatsEntry{name = LanguageManager.stats["TimePlayed"], texture=Resources.Load(folderRoot+"") as Texture2D, _value=LanguageManager.Int(Timer.HMS(PlayerStat.GetFloat(PlayerStat.statsTime+suffix)))});
			ls.Add(new SD_GUI_StatsEntry{name = LanguageManager.stats["DaysOfResistance"], texture=Resources.Load(folderRoot+"") as Texture2D, _value=LanguageManager.Int(PlayerStat.GetInt(PlayerStat.statsDayCount+suffix).ToString())});
			ls.Add(new SD_GUI_StatsEntry{name = LanguageManager.stats["Waves"], texture=Resources.Load(folderRoot+"") as Texture2D, _value=LanguageManager.Int(PlayerStat.GetInt(PlayerStat.statsWave+suffix))});
			ls.Add(new SD_GUI_StatsEntry{name = LanguageManager.stats["CashEarned"], texture=Resources.Load(folderRoot+"") as Texture2D, _value=LanguageManager.Int(PlayerStat.GetInt(PlayerStat.statsCash+suffix))});
			// Only this row loads its icon by a distinct resource name; the others load from the
			// bare prefix.
			ls.Add(new SD_GUI_StatsEntry{name = LanguageManager.stats["StructureLight"], texture=Resources.Load(folderRoot+"Cash_On") as Texture2D, _value=LanguageManager.Int(PlayerStat.GetInt(PlayerStat.statsStructureLight+suffix))});
			ls.Add(new SD_GUI_StatsEntry{name = LanguageManager.stats["StructureCash"], texture=Resources.Load(folderRoot+"") as Texture2D, _value=LanguageManager.Int(PlayerStat.GetInt(PlayerStat.statsStructureCash+suffix))});
			ls.Add(new SD_GUI_StatsEntry{name = LanguageManager.stats["StructureEnergy"], texture=Resources.Load(folderRoot+"") as Texture2D, _value=LanguageManager.Int(PlayerStat.GetInt(PlayerStat.statsStructureEnergy+suffix))});
			ls.Add(new SD_GUI_StatsEntry{name = LanguageManager.stats["StructureTowerShort"], texture=Resources.Load(folderRoot+"") as Texture2D, _value=LanguageManager.Int(PlayerStat.GetInt(PlayerStat.statsStructureTowerShort+suffix))});
			ls.Add(new SD_GUI_StatsEntry{name = LanguageManager.stats["StructureTowerLong"], texture=Resources.Load(folderRoot+"") as Texture2D, _value=LanguageManager.Int(PlayerStat.GetInt(PlayerStat.statsStructureTowerLong+suffix))});
			ls.Add(new SD_GUI_StatsEntry{name = LanguageManager.stats["MobsKilled"], texture=Resources.Load(folderRoot+"") as Texture2D, _value=LanguageManager.Int(PlayerStat.GetInt(PlayerStat.statsMobKilled+suffix))});
			ls.Add(new SD_GUI_StatsEntry{name = LanguageManager.stats["MobsMini"], texture=Resources.Load(folderRoot+"") as Texture2D, _value=LanguageManager.Int(PlayerStat.GetInt(PlayerStat.statsMobMini+suffix))});
			ls.Add(new SD_GUI_StatsEntry{name = LanguageManager.stats["MobsSmall"], texture=Resources.Load(folderRoot+"") as Texture2D, _value=LanguageManager.Int(PlayerStat.GetInt(PlayerStat.statsMobSmall+suffix))});
			ls.Add(new SD_GUI_StatsEntry{name = LanguageManager.stats["MobsMedium"], texture=Resources.Load(folderRoot+"") as Texture2D, _value=LanguageManager.Int(PlayerStat.GetInt(PlayerStat.statsMobMedium+suffix))});
			ls.Add(new SD_GUI_StatsEntry{name = LanguageManager.stats["MobsBig"], texture=Resources.Load(folderRoot+"") as Texture2D, _value=LanguageManager.Int(PlayerStat.GetInt(PlayerStat.statsMobBig+suffix))});
			ls.Add(new SD_GUI_StatsEntry{name = LanguageManager.stats["MobsEnormous"], texture=Resources.Load(folderRoot+"") as Texture2D, _value=LanguageManager.Int(PlayerStat.GetInt(PlayerStat.statsMobDekai+suffix))});
		return ls;
	}
	
	
	/// <summary>
	/// Mirrors LoadLs row for row but reads the running game's counters from Game.datas instead of
	/// saved stats.
	/// </summary>
	private static List<SD_GUI_StatsEntry> LoadCurrentGameLs(string folderRoot){
		List<SD_GUI_StatsEntry> ls = new List<SD_GUI_StatsEntry>();
			ls.Add(new SD_GUI_StatsEntry{name = LanguageManager.stats["Time"], texture=Resources.Load(folderRoot+"") as Texture2D, _value=LanguageManager.Int(Timer.HMS(Game.datas.duration))});
			ls.Add(new SD_GUI_StatsEntry{name = LanguageManager.stats["DaysOfResistance"], texture=Resources.Load(folderRoot+"") as Texture2D, _value=LanguageManager.Int(Game.datas.dayCount)});
			ls.Add(new SD_GUI_StatsEntry{name = LanguageManager.stats["Waves"], texture=Resources.Load(folderRoot+"") as Texture2D, _value=LanguageManager.Int(Game.datas.waveCount)});
			ls.Add(new SD_GUI_StatsEntry{name = LanguageManager.stats["CashEarned"], texture=Resources.Load(folderRoot+"") as Texture2D, _value=LanguageManager.Int(Game.datas.cash)});
			ls.Add(new SD_GUI_StatsEntry{name = LanguageManager.stats["StructureLight"], texture=Resources.Load(folderRoot+"Cash_On") as Texture2D, _value=LanguageManager.Int(Game.datas.structureLight)});
			ls.Add(new SD_GUI_StatsEntry{name = LanguageManager.stats["StructureCash"], texture=Resources.Load(folderRoot+"") as Texture2D, _value=LanguageManager.Int(Game.datas.structureCash)});
			ls.Add(new SD_GUI_StatsEntry{name = LanguageManager.stats["StructureEnergy"], texture=Resources.Load(folderRoot+"") as Texture2D, _value=LanguageManager.Int(Game.datas.structureEnergy)});
			ls.Add(new SD_GUI_StatsEntry{name = LanguageManager.stats["StructureTowerShort"], texture=Resources.Load(folderRoot+"") as Texture2D, _value=LanguageManager.Int(Game.datas.structureTowerShort)});
			ls.Add(new SD_GUI_StatsEntry{name = LanguageManager.stats["StructureTowerLong"], texture=Resources.Load(folderRoot+"") as Texture2D, _value=LanguageManager.Int(Game.datas.structureTowerLong)});
			ls.Add(new SD_GUI_StatsEntry{name = LanguageManager.stats["MobsKilled"], texture=Resources.Load(folderRoot+"") as Texture2D, _value=LanguageManager.Int(Game.datas.mobKilled)});
			ls.Add(new SD_GUI_StatsEntry{name = LanguageManager.stats["MobsMini"], texture=Resources.Load(folderRoot+"") as Texture2D, _value=LanguageManager.Int(Game.datas.mobMini)});
			ls.Add(new SD_GUI_StatsEntry{name = LanguageManager.stats["MobsSmall"], texture=Resources.Load(folderRoot+"") as Texture2D, _value=LanguageManager.Int(Game.datas.mobSmall)});
			ls.Add(new SD_GUI_StatsEntry{name = LanguageManager.stats["MobsMedium"], texture=Resources.Load(folderRoot+"") as Texture2D, _value=LanguageManager.Int(Game.datas.mobMedium)});
			ls.Add(new SD_GUI_StatsEntry{name = LanguageManager.stats["MobsBig"], texture=Resources.Load(folderRoot+"") as Texture2D, _value=LanguageManager.Int(Game.datas.mobBig)});
			ls.Add(new SD_GUI_StatsEntry{name = LanguageManager.stats["MobsEnormous"], texture=Resources.Load(folderRoot+"") as Texture2D, _value=LanguageManager.Int(Game.datas.smobDekai)});
		return ls;
	}
}
