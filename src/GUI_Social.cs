/*
 * Loads a set's social button textures and draws square icon buttons stacked along the screen's
 * left edge, counting down from the top for positive indices and up from the bottom for negative
 * ones. Start sizes the buttons from _GuiCore.coefSize, then Init reloads the textures only when
 * the set name changes.
 */
using UnityEngine;

public class GUI_Social : MonoBehaviour
{
	public static bool _isReady;
	
	public static Texture2D texButtonFacebook;
	public static Texture2D texButtonTwitter;
	public static Texture2D texButtonGameCenter;
	public static Texture2D texButtonAbout;
	private static string resourceRoot = "GUI/";
	
	private static float buttonSize;
	private static Vector2 margin;
	
	private static string currentSetName;
	
	public static void Start(){
		buttonSize = 200*_GuiCore.coefSize;
		margin = new Vector2(0,_GuiCore.coefSize*100);
		
		Init("Set_A");
	}
	
	public static void Init(string setName){
		if(setName!=currentSetName){
			currentSetName = setName;
			texButtonFacebook = Resources.Load(resourceRoot+setName+"/GUI_"+setName+"_Social_A_Facebook") as Texture2D;
			texButtonTwitter = Resources.Load(resourceRoot+setName+"/GUI_"+setName+"_Social_A_Twitter") as Texture2D;
			texButtonGameCenter = Resources.Load(resourceRoot+setName+"/GUI_"+setName+"_Social_A_GameCenter") as Texture2D;
			texButtonAbout = Resources.Load(resourceRoot+setName+"/GUI_"+setName+"_Social_A_About") as Texture2D;
		}
		InitForScreenRotation();
		_isReady=true;
	}
	
	public static void MainMenu(){
		// The Facebook button is skipped entirely when ControllerCore.isOuya is set.
		if(!ControllerCore.isOuya && Button(0,texButtonFacebook)){SocialFacebook.ShowFeed();}
	}
	
	public static bool Button(int index, Texture icon){
		// A negative index mirrors from the bottom: for -1 with coefSize 1, y starts at 100+200 =
		// 300 and then becomes screenHeight-300+100, so the 200-tall button ends flush with the
		// bottom edge.
		Rect rect = new Rect(margin.x,margin.y+buttonSize*Mathf.Abs(index),buttonSize,buttonSize);
		if(index<0){rect.y=_GuiCore.screenSize.y-rect.y+margin.y;}
		
			// On the frame it is clicked, the method returns before the icon is drawn.
			if(GUI.Button(rect,"",_GUISkin.main.FindStyle("ButtonSocial"))){return true;}
			GUI.DrawTexture(rect,icon);
		return false;
	}
	
	public static void InitForScreenRotation(){
		
	}
}
