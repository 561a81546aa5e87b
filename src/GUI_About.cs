/*
 * Lays out and draws an About screen inside the two scrolling windows that GUI_MenuCommon
 * provides. Start must run after GUI_MenuCommon.Start, because it reads that class's window
 * rectangles. Start computes every rectangle once from _GuiCore.coefSize and loads two
 * tab-separated text assets into link and thanks lists. Init sets scroll limits from the last
 * entry of each list, so Start must have run and both lists must be non-empty. OnGUI then draws
 * the shared frame and both windows every frame, adding the current scroll value to each stored
 * rectangle's y. SetLanguage fills the localized labels of the two hard-coded entries.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class GUI_About : MonoBehaviour
{
	// Property //
	public	static	bool	_isReady	= false;

	// Member //
	static	List<SD_About_URL>		urlLs;
	
	/// <summary>
	/// Window-local layout rectangles; the draw code adds the current scroll offset to y rather
	/// than changing these.
	/// </summary>
	static	Rect					rectID;
	static	Rect					rectTextBio1;
	static	Rect					rectTextBio2;
	
	static	Rect					rectMyApps					= new Rect();
	static	Rect					rectFollowMe				= new Rect();
	
	static	Texture2D				texID;
	
	/// <summary>
	/// Single app entry whose url is fixed in Start; its label stays unset until SetLanguage runs.
	/// </summary>
	static	SD_About_URL			telrolorChronology;
	
	static	Rect					rectSupportTitle;
	
	static	SD_About_URL			support;
	
	static	List<SD_About_Thanks>	thanksLs;
	
	static	Texture2D				texThanksQuery;
	
	static	Rect					rectThanksTitle;
	
	static	string					currentSetName;
	
	/// <summary>
	/// Resources paths: folderData holds the text tables and folderRoot holds the textures.
	/// </summary>
	static	string					folderData					= "GamePlay/Set_A/";
	static	string					folderRoot					= "GUI/About/";
	
	// API Callback //
	public static void Start()
	{
		// Template used only for the width and height (130 * coefSize) of the section titles.
		Rect	rectTitle			= new Rect(0,0,GUI_MenuCommon.rectWindowLeft.width, _GuiCore.coefSize*130);
		
		// PANEL LEFT //
		
		// [ZONE_A] ID RECTS
		texID						= Resources.Load(folderRoot+"GUI_About_ID") as Texture2D;
		
		// Left-panel margin of 80 * coefSize; it is reassigned to 50 * coefSize later for the
		// thanks rows.
		float	deltaX				= _GuiCore.coefSize*80;
		rectID						= new Rect(deltaX, _GuiCore.coefSize*40, _GuiCore.coefSize*200, _GuiCore.coefSize*200);
		// The bio text sits 10 units right of the portrait and fills the rest of the width less a
		// right margin; with coefSize 1 and window width 900, x = 290 and width = 900 - 80 - 200 -
		// 80 - 10 = 530.
		rectTextBio1				= new Rect(rectID.x+rectID.width+_GuiCore.coefSize*10, rectID.y, GUI_MenuCommon.rectWindowLeft.width-rectID.x-rectID.width-deltaX-_GuiCore.coefSize*10, rectID.height);
		// Second bio block starts 50 units below the portrait and spans the window less both
		// margins.
		rectTextBio2				= new Rect(deltaX, rectID.y+rectID.height+_GuiCore.coefSize*50, GUI_MenuCommon.rectWindowLeft.width-deltaX*2-_GuiCore.coefSize*5, _GuiCore.coefSize*700);
		
		// [ZONE_B] MY APPS RECTS
		rectMyApps					= new Rect(0, rectTextBio2.y+rectTextBio2.height+_GuiCore.coefSize*30, rectTitle.width, rectTitle.height);
		
		// Row height for link entries; the icon is a deltaHeight square.
		float	deltaHeight	= _GuiCore.coefSize*90;
		telrolorChronology			= new SD_About_URL{rectButton	= new Rect(deltaX, rectMyApps.y+rectMyApps.height, GUI_MenuCommon.rectWindowLeft.width-deltaX*3-_GuiCore.coefSize*5, deltaHeight),
													   url			= "https://store.example/app/chronology/id000000000",
													   texture		= Resources.Load(folderRoot+"GUI_About_TelrolorChronology") as Texture2D};
		// The icon occupies the left end of the clickable button area, and the label follows it
		// with a 10-unit gap.
		telrolorChronology.rectIcon	= new Rect(telrolorChronology.rectButton.x, telrolorChronology.rectButton.y, deltaHeight, deltaHeight);
		telrolorChronology.rectLabel	= new Rect(telrolorChronology.rectIcon.x+telrolorChronology.rectIcon.width+_GuiCore.coefSize*10,
											   telrolorChronology.rectButton.y,
											   GUI_MenuCommon.rectWindowLeft.width-telrolorChronology.rectIcon.x-telrolorChronology.rectIcon.width-deltaX*2, deltaHeight);
										
		// [ZONE_C] FOLLOW ME RECTS
		rectFollowMe				= new Rect(0, telrolorChronology.rectButton.y+telrolorChronology.rectButton.height+_GuiCore.coefSize*30, rectTitle.width, rectTitle.height);
		
		// First-row templates for the follow links; AboutUrlRect moves each of them into a
		// two-column grid by index.
		Rect	rectURLButton		= new Rect(0, rectFollowMe.y+rectFollowMe.height, GUI_MenuCommon.rectWindowLeft.width/2, deltaHeight);
		Rect	rectURLIcon			= new Rect(0, rectURLButton.y, deltaHeight, deltaHeight);
		Rect	rectURLLabel		= new Rect(rectURLIcon.x+rectURLIcon.width+_GuiCore.coefSize*0, rectURLButton.y, _GuiCore.coefSize*250, deltaHeight);
		urlLs						= LoadURL();
		
		for (int i=0; i<urlLs.Count; i++)
		{
			// Icon, label and button receive the same index, so they shift together and stay
			// aligned.
			urlLs[i].rectIcon		= AboutUrlRect(rectURLIcon, i);
			urlLs[i].rectLabel		= AboutUrlRect(rectURLLabel, i);
			urlLs[i].rectButton		= AboutUrlRect(rectURLButton, i);
		}
		
		// PANEL RIGHT //
		// [ZONE_D] SUPPORT RECTS
		rectSupportTitle			= new Rect(0, 0, rectTitle.width, rectTitle.height);
		// Button and icon share one rectangle, so the whole email icon is the click target.
		support						= new SD_About_URL{rectButton = new Rect(deltaX, rectSupportTitle.y+rectSupportTitle.height, _GuiCore.coefSize*200, _GuiCore.coefSize*100),
													   rectIcon = new Rect(deltaX, rectSupportTitle.y+rectSupportTitle.height, _GuiCore.coefSize*200, _GuiCore.coefSize*100),
													   texture		= Resources.Load(folderRoot+"GUI_About_Email") as Texture2D};
		support.rectLabel			= new Rect(support.rectIcon.x+support.rectIcon.width+deltaX, support.rectButton.y, GUI_MenuCommon.rectWindowRight.width-support.rectIcon.x-support.rectIcon.width-deltaX*2, deltaHeight);
		
		// [ZONE_E] SPECIAL THANKS RECTS
		rectThanksTitle				= new Rect(0, support.rectButton.y+support.rectButton.height+_GuiCore.coefSize*20, rectTitle.width, rectTitle.height);
		
		// Right-panel values reuse the same locals: a 50-unit margin and 110-unit rows, of which
		// each line uses half.
		deltaX						= _GuiCore.coefSize*50;
		deltaHeight					= _GuiCore.coefSize*110;
		thanksLs					= LoadThanks();
		texThanksQuery				= Resources.Load(folderRoot+"GUI_Thanks_URL") as Texture2D;
		
		// Three columns on one half-height row: a 280-wide column, then a 350-wide column after a
		// 20 gap, then a square-ish link button.
		Rect	rectName			= new Rect(deltaX, rectThanksTitle.y+rectThanksTitle.height, _GuiCore.coefSize*280, deltaHeight/2);
		Rect	rectJob				= new Rect(rectName.x+rectName.width+_GuiCore.coefSize*20, rectName.y, _GuiCore.coefSize*350, deltaHeight/2);
		Rect	rectUrl				= new Rect(rectJob.x+rectJob.width, rectJob.y, deltaHeight, deltaHeight/2);
		
		for (int i=0; i<thanksLs.Count; i++)
		{
			// rectJob is built from the rectName template and rectName from the rectJob template,
			// so job text lands in the first column and name in the second.
			thanksLs[i].rectJob		= SpecialThanksRect(rectName, i);
			thanksLs[i].rectName	= SpecialThanksRect(rectJob, i);
			thanksLs[i].rectUrl		= SpecialThanksRect(rectUrl, i);
		}
		
		// Start has no guard, so calling it again reloads both lists and recomputes every
		// rectangle.
		_isReady					= true;
	}
	
	public static void Init()
	{
		if (Game.setName != currentSetName)
		{
			currentSetName			= Game.setName;
		}
		
		// Show Cursor? //
		GUI_MenuCommon.SetScrollMin((int)(GUI_MenuCommon.rectWindowLeft.height-urlLs[urlLs.Count-1].rectButton.y-urlLs[urlLs.Count-1].rectButton.height-_GuiCore.coefSize*50),
									(int)(GUI_MenuCommon.rectWindowRight.height-thanksLs[thanksLs.Count-1].rectName.y-thanksLs[thanksLs.Count-1].rectName.height-_GuiCore.coefSize*10));
		// SetScrollMin received window height minus the bottom of the last link row (minus 50),
		// and likewise for the last thanks row (minus 10). With a 1000-high window and a last row
		// ending at 1100, the left min is -150, which turns the scroll cursor on. The log prints
		// the left value before the 50 margin.
		Debug.Log(GUI_MenuCommon.rectWindowLeft.height-urlLs[urlLs.Count-1].rectButton.y-urlLs[urlLs.Count-1].rectButton.height);
		
		// Apply Superclass //
		GUI_MenuCommon.Init();
		
		// Apply Scene //
		AppRun.ResetMenu();
		// Set after the AppRun.ResetMenu call, which runs here and also inside
		// GUI_MenuCommon.Init.
		AppRun.isAbout							= true;
	}
	
	public static void OnGUI()
	{
		// The left label is empty, so the shared frame draws no left button, and its return value
		// can be ignored; Back is handled inside GUI_MenuCommon.
		GUI_MenuCommon.OnGUI(LanguageManager.about["About"]+"...",
							 string.Empty, LanguageManager.misc["Back"]);
			
			// Window ids 1 and 2 keep the two panels separate; their contents use coordinates
			// local to each window.
			GUI.Window(1, GUI_MenuCommon.rectWindowLeft, WindowLeftContent, "", _GUISkin.empty.FindStyle("Window"));
			GUI.Window(2, GUI_MenuCommon.rectWindowRight, WindowRightContent, "", _GUISkin.empty.FindStyle("Window"));
	}
	
	// Window Implementation //
	static	void		WindowLeftContent					(int index)
	{
		// Init //
		GUI_MenuCommon.VerticalScrollLeft();
		// Scroll offset, added to every rectangle's y below so the whole panel moves as one.
		float	posY		= GUI_MenuCommon.verticalScrollLeft._value;
		
			// DRAW MODEL //
			GUI.DrawTexture(new Rect(rectID.x, rectID.y+posY, rectID.width, rectID.height), texID, ScaleMode.StretchToFill);
			
			// DRAW BIO //
			GUI.Label(new Rect(rectTextBio1.x, rectTextBio1.y+posY, rectTextBio1.width, rectTextBio1.height),
					  LanguageManager.about["Name"]+" : John Doe\n"+
					  LanguageManager.about["Nickname"]+" : jdoe\n"+
					  LanguageManager.about["Birth"]+" : 1982/12/07", _GUISkin.main.FindStyle("AboutDescription"));
			GUI.Label(new Rect(rectTextBio2.x, rectTextBio2.y+posY, rectTextBio2.width, rectTextBio2.height),
					  "\n"+LanguageManager.about["Bio1"]+"\n"+
					  LanguageManager.about["Bio2"]+"\n"+
					  LanguageManager.about["Bio3"]+"\n"+
					  LanguageManager.about["Bio4"]+"\n"+
					  LanguageManager.about["Photoshop"]+"\n"+
					  LanguageManager.about["Maya"]+"\n"+
					  LanguageManager.about["Audacity"]+"\n"+
					  LanguageManager.about["Unity3d"], _GUISkin.main.FindStyle("AboutDescription"));
			
			// DRAW APPS //
			GUI.color	= new Color(0,1,1);
			// Titles are tinted cyan, and the colour is reset right after so later draws are
			// unaffected.
			GUI.Label(new Rect(rectMyApps.x, rectMyApps.y+posY, rectMyApps.width, rectMyApps.height), LanguageManager.about["OtherApp"], _GUISkin.main.FindStyle("AboutTitle"));
			GUI.color	= Color.white;
			   
			// AboutURL returns true only on the frame the entry is clicked, so the browser opens
			// once per click.
			if (AboutURL(telrolorChronology, posY))
				VELDANIA.GUI.Web.OpenBrowser(telrolorChronology.url);
			
			// DRAW FOLLOW ME //
			GUI.color	= new Color(0,1,1);
			GUI.Label(new Rect(rectFollowMe.x, rectFollowMe.y+posY, rectFollowMe.width, rectFollowMe.height), LanguageManager.about["MoreLinks"], _GUISkin.main.FindStyle("AboutTitle"));
			GUI.color	= Color.white;
							
			for (int i=0; i<urlLs.Count; i++)
			{
				if (AboutURL(urlLs[i], posY))
				{
					VELDANIA.GUI.Web.OpenBrowser(urlLs[i].url);
				}
			}
	}
	
	/// <summary>
	/// Draws the icon and label, then an invisible button over rectButton, all shifted by posY; the
	/// result is true only on the click frame.
	/// </summary>
	static	bool		AboutURL							(SD_About_URL url, float posY)
	{
	    // DRAW URL //
	    GUI.DrawTexture(new Rect(url.rectIcon.x, url.rectIcon.y+posY, url.rectIcon.width, url.rectIcon.height), url.texture, ScaleMode.StretchToFill);
	    GUI.Label(new Rect(url.rectLabel.x, url.rectLabel.y+posY, url.rectLabel.width, url.rectLabel.height), url.label, _GUISkin.main.FindStyle("AboutDescription"));
	    if (GUI.Button(new Rect(url.rectButton.x, url.rectButton.y+posY, url.rectButton.width, url.rectButton.height), "", _GUISkin.empty.FindStyle("Button")))
	    	return true;
	    
	    return false;
	}
	
	/// <summary>
	/// Places item `index` in a two-column grid. Odd indexes sit 70 units right of the template x;
	/// even indexes sit half a window width right, so item 0 lands in the right column. For index 3
	/// the item gets x + 70 and row 1, i.e. y + (height + 5) * 1.
	/// </summary>
	static	Rect		AboutUrlRect						(Rect rect, int index)
	{	
	    float	deltaX			= 0;
		if (index%2 != 0)
			deltaX				= rect.x+_GuiCore.coefSize*70;
		else
			deltaX				= rect.x+GUI_MenuCommon.rectWindowLeft.width/2;
		
		// index/2 is already integer division, so Floor does not change the row number.
		index					= (int)Mathf.Floor(index/2);
		
		return new Rect(deltaX, rect.y+(rect.height+_GuiCore.coefSize*5)*index, rect.width, rect.height);
	}
	
	/// <summary>
	/// Reads About_URL as lines of tab-separated fields: texture suffix, label, url. The first line
	/// is skipped as a header, and lines with fewer than three fields are dropped. A missing asset
	/// makes txtAsset null, so reading .text throws.
	/// </summary>
	static	List<SD_About_URL>		LoadURL				()
	{
		List<SD_About_URL>	ls			= new List<SD_About_URL>();
		
		TextAsset			txtAsset	= Resources.Load(folderData+"About_URL") as TextAsset;
		string				textFile	= txtAsset.text;
		
		string[]			lines		= Regex.Split (textFile, "\n");
		
		for (int i=1; i < lines.Length; i++)
		{
			string[]		entry		= Regex.Split ( lines[i], "\t" );
			if (entry.Length >= 3)
			{
				ls.Add(new SD_About_URL{
					texture		= Resources.Load(folderRoot+"GUI_About_"+entry[0]) as Texture2D,
					label		= entry[1],
					url			= entry[2].Replace("\r", "")
				});
			}
		}
		
		return ls;
	}
	
	
	/// <summary>
	/// Stacks rows directly under each other with no gap: row i is at y + height * i.
	/// </summary>
	static	Rect		SpecialThanksRect					(Rect rect, int index)
	{
		return new Rect(rect.x, rect.y+rect.height*index, rect.width, rect.height);
	}
	
	/// <summary>
	/// Same format and skipping rules as LoadURL, with the fields name, job and url; an empty third
	/// field gives an empty url.
	/// </summary>
	static	List<SD_About_Thanks>		LoadThanks			()
	{
		List<SD_About_Thanks>	ls			= new List<SD_About_Thanks>();
		
		TextAsset			txtAsset		= Resources.Load(folderData+"About_Thanks") as TextAsset;
		string				textFile		= txtAsset.text;
		
		string[]			lines			= Regex.Split (textFile, "\n");
		
		for (int i=1; i < lines.Length; i++)
		{
			string[]		entry			= Regex.Split ( lines[i], "\t" );
			if (entry.Length >= 3)
			{
				ls.Add(new SD_About_Thanks{
					name		= entry[0],
					job			= entry[1],
					url			= entry[2].Replace("\r", "")
				});
			}
		}
		
		return ls;
	}
	
	static	void		WindowRightContent					(int index)
	{
		// Init //
		GUI_MenuCommon.VerticalScrollRight();
		float	posY		= GUI_MenuCommon.verticalScrollRight._value;

		// DRAW SUPPORT
		GUI.color			= new Color(0,1,1);
		GUI.Label(new Rect(rectSupportTitle.x, rectSupportTitle.y+posY, rectSupportTitle.width, rectSupportTitle.height), LanguageManager.about["Support"], _GUISkin.main.FindStyle("AboutTitle"));
		GUI.color			= Color.white;

		// The support entry opens a mail composer instead of a browser, and the subject includes
		// the current language.
		if (AboutURL(support, posY))
		{
			VELDANIA.GUI.Mail.OpenComposer("contact@studio.example", "[jdoe - Shiro - "+LanguageManager.current+"]", string.Empty);
		}
		
		// DRAW SPECIAL THANKS
		GUI.color			= new Color(0,1,1);
		GUI.Label(new Rect(rectThanksTitle.x, rectThanksTitle.y+posY, rectThanksTitle.width, rectThanksTitle.height), LanguageManager.about["SpecialThanksTo"], _GUISkin.main.FindStyle("AboutTitle"));
		GUI.color			= Color.white;

		for (int i=0; i<thanksLs.Count; i++)
			SpecialThanks(thanksLs[i], posY);
	}
	
	static	void		SpecialThanks						(SD_About_Thanks thanks, float posY)
	{
	    // DRAW THANKS //
	    GUI.Label(new Rect(thanks.rectJob.x, thanks.rectJob.y+posY, thanks.rectJob.width, thanks.rectJob.height), thanks.job, _GUISkin.main.FindStyle("AboutDescription"));
	    GUI.Label(new Rect(thanks.rectName.x, thanks.rectName.y+posY, thanks.rectName.width, thanks.rectName.height), thanks.name, _GUISkin.main.FindStyle("AboutDescription"));		
	    	// The link button is drawn only when a url is present; the short-circuit skips
	    	// GUI.Button entirely for an empty url.
	    	if (thanks.url != string.Empty && GUI.Button(new Rect(thanks.rectUrl.x, thanks.rectUrl.y+posY, thanks.rectUrl.width, thanks.rectUrl.height), texThanksQuery, _GUISkin.empty.FindStyle("Button")))
	    	VELDANIA.GUI.Web.OpenBrowser(thanks.url);
	}
	
	/// <summary>
	/// Must run after Start, because it writes into the entry objects that Start creates. Labels of
	/// the file-loaded links come from the file and are not touched here.
	/// </summary>
	public static void SetLanguage()
	{
		telrolorChronology.label		= LanguageManager.about["AppChronologyDescription"];
		
		support.label				= LanguageManager.about["GotBug"]+"\n"+
									  LanguageManager.about["AnyFeedback"]+"\n"+
									  LanguageManager.about["SendEmailNow"];
		
	}
}
