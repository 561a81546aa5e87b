/*
 * Shared frame for two-panel menus. Start computes the title, two side windows, two bottom buttons
 * and a line template once from screen size and coefSize, and creates one vertical scroll
 * controller per window. A screen calls Init to reset scrolling and SetScrollMin to set the
 * limits. It calls OnGUI every frame to draw the frame and buttons, and calls VerticalScrollLeft
 * or VerticalScrollRight from inside its window callbacks. Start must run before any other member,
 * because the others use the rectangles and scroll objects it creates.
 */
using UnityEngine;

public class GUI_MenuCommon : MonoBehaviour
{
	// Property //
	public	static	bool	_isReady			= false;
	
	// Member //
	static	Rect	rectTitle;
	public	static	Rect	rectWindowLeft;
	public	static	Rect	rectWindowRight;
	
	static	Rect	rectButtonLeft;
	static	Rect	rectButtonRight;
	
	static	Rect	rectLineHorizontal;
	
	public	static	VELDANIA_ScrollMenu	verticalScrollLeft;
	public	static	VELDANIA_ScrollMenu	verticalScrollRight;
	
	// API Callback //
	public static void		Start							()
	{
		// Gadget SetupRect()
		rectTitle						= new Rect((_GuiCore.screenSize.x-_GuiCore.screenSize.x*0.75f)/2, 				(float)_GUI.statusBarHeight, 	_GuiCore.screenSize.x*0.75f, 		_GuiCore.coefSize*150);
		
		// Height is written to the still-default rect first so the next line can centre the window
		// vertically with it; it equals the screen height minus 300 minus the title's bottom.
		rectWindowLeft.height			= _GuiCore.screenSize.y-_GuiCore.coefSize*300-rectTitle.y-rectTitle.height;
		// Each window is (screen width - 200) / 2 wide; with width 1920 and coefSize 1 that is
		// 860, so the right window starts at 1920 - 860 - 50 = 1010.
		rectWindowLeft					= new Rect(_GuiCore.coefSize*50, 											(_GuiCore.screenSize.y-rectWindowLeft.height)/2, 	(_GuiCore.screenSize.x-_GuiCore.coefSize*200)/2, 		rectWindowLeft.height);
		rectWindowRight					= new Rect(_GuiCore.screenSize.x-rectWindowLeft.width-_GuiCore.coefSize*50, 	rectWindowLeft.y, 	rectWindowLeft.width, 	rectWindowLeft.height);

		rectLineHorizontal				= new Rect(_GuiCore.coefSize*50, 											0, 	rectWindowLeft.width-_GuiCore.coefSize*50, 1);
		
		Vector2 buttonScale				= new Vector2(_GuiCore.coefSize*500, _GuiCore.coefSize*150);
		// Simplifies to window bottom + half the button height, so the buttons start just below
		// the windows; for a window bottom at 900 and a 150-high button, y = 975.
		float	buttonPosY				= _GuiCore.screenSize.y-(_GuiCore.screenSize.y-(rectWindowLeft.y+rectWindowLeft.height)-buttonScale.y/2);
		rectButtonLeft					= new Rect(rectWindowLeft.x+(rectWindowLeft.width-buttonScale.x)/2, 	buttonPosY, 	buttonScale.x, 	buttonScale.y);
		rectButtonRight					= new Rect(rectWindowRight.x+(rectWindowRight.width-buttonScale.x)/2, 	buttonPosY, 	buttonScale.x, 	buttonScale.y);
		
		// The cursor is a 20-wide strip placed 90 units from the window's right edge.
		verticalScrollLeft					= new VELDANIA_ScrollMenu	{
			                            						 isVertical		= true,
			                            						 rectArea		= rectWindowLeft,
			                            						 rectCursor		= new Rect(rectWindowLeft.width- _GuiCore.coefSize*90, 	0, _GuiCore.coefSize*20, 0)
			                            					};
																 verticalScrollLeft.Init();
		verticalScrollRight					= new VELDANIA_ScrollMenu	{
			                            						 isVertical		= true,
			                            						 rectArea		= rectWindowRight,
			                            						 rectCursor		= new Rect(rectWindowRight.width- _GuiCore.coefSize*90, 0, _GuiCore.coefSize*20, 0)
			                            					};
																 verticalScrollRight.Init();
		
		_isReady	= true;
	}
	
	public static void Init()
	{
		// Scrolling goes back to the top before Init so that each menu opens unscrolled.
		verticalScrollRight._value			= 0;
		verticalScrollLeft._value			= 0;
		verticalScrollLeft.Init();
		verticalScrollRight.Init();
		
		// Apply Scene //
		AppRun.ResetMenu();
	}
	
	/// <summary>
	/// Returns true only on the frame the left button is clicked. An empty left label draws no left
	/// button, and the right button is handled internally, so this always returns false for it.
	/// </summary>
	public static bool OnGUI	(string title, string buttonLabelLeft, string buttonLabelRight)
	{
		_GUI.BlackBgc();
        
			_GUI.BoxA(rectWindowLeft);
			_GUI.BoxA(rectWindowRight);
			
			if (title	!= string.Empty)
				GUI.Label(rectTitle, title, _GUISkin.main.FindStyle("MenuTitle"));
			
			// Next Button //
			if (buttonLabelLeft	!= string.Empty)
				if (GUI.Button(rectButtonLeft, buttonLabelLeft, _GUISkin.main.FindStyle("MenuButtonA")))
	            					return true;
	        
	        if (GUI.Button(rectButtonRight, buttonLabelRight, _GUISkin.main.FindStyle("MenuButtonA")))
            	ButtonRightAction();
	        
	    return false;
	}
	
	/// <summary>
	/// Checked in priority order: game over leaves to the main menu, then pause or jukebox resets
	/// the menu; otherwise the main menu is reopened for the current set.
	/// </summary>
	static	void	ButtonRightAction			()
	{
		if (AppRun.isGameOver)
			Game.LeaveToMainMenu();
		else if (AppRun.isGamePaused || GUI_JukeBox.active)
			AppRun.ResetMenu();
		else
			GUI_MainMenu.Init(Game.setName);
	}
	
	/// <summary>
	/// A negative minimum means the content is taller than the window, so the cursor is shown and
	/// scrolling enabled; zero or above hides it.
	/// </summary>
	public static void		SetScrollMin				(int leftMin, int rightMin)
	{
		// Show Cursor? //
		verticalScrollLeft.min			= leftMin;
		verticalScrollRight.min			= rightMin;
		
		if (verticalScrollLeft.min < 0)
			verticalScrollLeft.showCursor	= true;
		else
			verticalScrollLeft.showCursor	= false;
		
		if (verticalScrollRight.min < 0)
			verticalScrollRight.showCursor	= true;
		else
			verticalScrollRight.showCursor	= false;
	}
	
	public static void		VerticalScrollLeft			()
	{
		// Update runs only when the cursor is shown, so content that fits cannot scroll.
		if (verticalScrollLeft.showCursor)
		{
			verticalScrollLeft.Update();
			GUI.color			= new Color(0,0,0, 0.5f);
			GUI.DrawTexture(verticalScrollLeft.rectCursor, _GUI.texRgbWhite, ScaleMode.StretchToFill);
			GUI.color			= new Color(1,1,1, 1);
		}
	}
	
	public static void		VerticalScrollRight			()
	{
		if (verticalScrollRight.showCursor)
		{
			verticalScrollRight.Update();
			GUI.color			= new Color(0,0,0, 0.5f);
			GUI.DrawTexture(verticalScrollRight.rectCursor, _GUI.texRgbWhite, ScaleMode.StretchToFill);
			GUI.color			= new Color(1,1,1, 1);
		}
	}
	
	/// <summary>
	/// Draws a 1-unit-high line at the given y with the given colour, then resets the GUI colour to
	/// white.
	/// </summary>
	public static void			LineHorizontal				(float posY, Color color)
	{
		GUI.color	= color;
		GUI.DrawTexture(new Rect(rectLineHorizontal.x, posY, rectLineHorizontal.width, rectLineHorizontal.height), _GUI.texRgbWhite, ScaleMode.StretchToFill);
		GUI.color	= Color.white;
	}
}
