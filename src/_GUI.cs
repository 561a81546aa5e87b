using UnityEngine;

public class _GUI : MonoBehaviour
{
	private static Rect rectCopyright;
	private static Rect rectVersion;
	public static bool isVerticalScreen;
	public static Texture2D texMenuBoxATop;
	public static Texture2D texMenuBoxAMiddle;
	public static Texture2D texMenuBoxABottom;
	public static Texture2D texMenuBoxBTop;
	public static Texture2D texMenuBoxBMiddle;
	public static Texture2D texMenuBoxBBottom;
	private static Vector2 menuBoxATopSize;
	private static Vector2 menuBoxBTopSize;
	public static Texture2D texRgbBlack;
	public static Texture2D texRgbWhite;
	public static Texture2D texSwitch;
	public static Vector2 switchWindowSize;
	public static float switchSizeX;
	public static Texture2D texSlider;
	public static int statusBarHeight = 20;
	private static string currentSetName;
	public static void Start(){
		// Sets _GuiCore.screenSize before the footer rects below read it.
		InitForScreenRotation();
		_GuiCore.Ratio();
		if(ControllerCore.isOuya){
			// Applied before any size below is derived, so everything computed here is three
			// quarters as large; at coefSize 1 the menu box width of 1080 becomes 810.
			_GuiCore.coefSize *= 0.75f;
		}		
		
		texRgbBlack = Resources.Load("GUI/GUI_Rgb_Black") as Texture2D;
		texRgbWhite = Resources.Load("GUI/GUI_Rgb_White") as Texture2D;
		
		menuBoxATopSize = new Vector2(_GuiCore.coefSize*1080,_GuiCore.coefSize*60);
		menuBoxBTopSize = new Vector2(_GuiCore.coefSize*616,_GuiCore.coefSize*60);
		
		switchWindowSize = new Vector2(_GuiCore.coefSize*250,_GuiCore.coefSize*80);
		switchSizeX = _GuiCore.coefSize*400;
			rectCopyright = new Rect(_GuiCore.coefSize*400,_GuiCore.screenSize.y-_GuiCore.coefSize*100,_GuiCore.coefSize*800,_GuiCore.coefSize*50);
			rectVersion = new Rect(_GuiCore.screenSize.x-_GuiCore.coefSize*300,20,_GuiCore.coefSize*300,_GuiCore.coefSize*50);
		Init("Set_A");
	}
	
	public static void Init(string setName){
		// Reloads only when the set changes, so calling Init again with the same name does
		// nothing.
		if(setName!=currentSetName){
			currentSetName = setName;
			string folderRoot = "GUI/"+setName+"/GUI_"+setName+"_";
			texMenuBoxATop = UnloadAndLoad(texMenuBoxATop,folderRoot+"MenuBox_A_Top");
			texMenuBoxAMiddle = UnloadAndLoad(texMenuBoxAMiddle,folderRoot+"MenuBox_A_Middle");
			texMenuBoxABottom = UnloadAndLoad(texMenuBoxABottom,folderRoot+"MenuBox_A_Bottom");
			texMenuBoxBTop = UnloadAndLoad(texMenuBoxBTop,folderRoot+"MenuBox_B_Top");
			texMenuBoxBMiddle = UnloadAndLoad(texMenuBoxBMiddle,folderRoot+"MenuBox_B_Middle");
			texMenuBoxBBottom = UnloadAndLoad(texMenuBoxBBottom,folderRoot+"MenuBox_B_Bottom");
			
			texSwitch = UnloadAndLoad(texSwitch,folderRoot+"Switch_OnOff");
			texSlider = UnloadAndLoad(texSlider,folderRoot+"Slider_Cursor");
		}
	}
	
	public static void BlackBgc(){
		// White at 40% alpha keeps the black texture's color but lets the scene show through.
		GUI.color = new Color(1,1,1,0.4f);
		GUI.DrawTexture(new Rect(0,0,_GuiCore.screenSize.x,_GuiCore.screenSize.y),texRgbBlack);
		GUI.color = Color.white;
	}
	
	/// <summary>
	/// Draws a top strip above rect and a bottom strip below it, each menuBoxATopSize.y tall, so
	/// the whole box spans rect.height plus 120 scaled units.
	/// </summary>
	public static void BoxA(Rect rect){
		GUI.DrawTexture(new Rect(rect.x,rect.y-menuBoxATopSize.y,rect.width,menuBoxATopSize.y),texMenuBoxATop);			
		GUI.DrawTexture(rect,texMenuBoxAMiddle);
		GUI.DrawTexture(new Rect(rect.x,rect.y+rect.height,rect.width,menuBoxATopSize.y),texMenuBoxABottom);
	}
	
	public static void BoxB(Rect rect){
		GUI.DrawTexture(new Rect(rect.x,rect.y-menuBoxBTopSize.y,rect.width,menuBoxBTopSize.y),texMenuBoxBTop);			
		GUI.DrawTexture(rect,texMenuBoxBMiddle);
		GUI.DrawTexture(new Rect(rect.x,rect.y+rect.height,rect.width,menuBoxBTopSize.y),texMenuBoxBBottom);
	}
	
	private static Texture2D UnloadAndLoad(Texture2D toUnload, string toLoad){
		// Frees the previous set's texture first; a null or missing texture is skipped.
		if(toUnload){Resources.UnloadAsset(toUnload);}
		return Resources.Load(toLoad) as Texture2D;
	}
	
	public static void StatusBar(){
        GUI.backgroundColor = Color.blue;
        GUI.contentColor = Color.green;
        GUI.Box(new Rect(0, 0, Screen.width, statusBarHeight), "Status Bar Preview");
        GUI.backgroundColor = Color.white;
        GUI.contentColor = Color.white;
    }
	
	public static void Copyright(){
		// Index -1 places the about button in the bottom-left corner through GUI_Social.Button.
		if(GUI_Social.Button(-1,GUI_Social.texButtonAbout)){Menu.AboutInit();}
		if(GUI.Button(rectCopyright,"All Copyright @ Reserved by jon.doe ",_GUISkin.main.FindStyle("MenuStatsName"))){GUI_About.Init();}
		GUI.Label(rectVersion,"Version 1.05",_GUISkin.main.FindStyle("MenuStatsName"));
	}
	
	public static void InitForNewGame(){
		GUI_Allies.InitForScreenRotation();
		GUI_InGameStats.InitForScreenRotation();
	}
	
	public static void InitForScreenRotation(){
		_GuiCore.screenSize = new Vector2(Screen.width,Screen.height);
		// A square screen counts as horizontal.
		if(_GuiCore.screenSize.x<_GuiCore.screenSize.y){isVerticalScreen=true;}
		else{isVerticalScreen=false;}
		// The main menu is laid out again only once the app has started and the main menu is
		// showing.
		if(AppStart.appStarted && AppRun.isMenuMain){GUI_MainMenu.InitForScreenRotation();}		
	}
}
