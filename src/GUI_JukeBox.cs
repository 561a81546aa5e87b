/*
 * Draws a jukebox overlay while `active` is true. It shows a centred square window with the
 * current track's title and artist and an album link, a second window listing every Music.all
 * entry with its duration, and a Back button. Start builds the resource prefix from Game.setName
 * and computes all rectangles, so it needs rerunning when the set changes. Clicking a track plays
 * it through Bgm and stores its index, which the first window reads to show details. Back restores
 * Time.timeScale to Game.gameSpeed and clears active.
 */
using UnityEngine;

public class GUI_JukeBox : MonoBehaviour
{
	/// <summary>
	/// Cleared by the Back button; GUI_MenuCommon.ButtonRightAction also reads it.
	/// </summary>
	public	static	bool			active	= false;
	
	static	Texture2D				texBGC;
	public	static	Texture2D		texButton;
	static	Texture2D				texAlbum;
	
	static	Texture2D				texSelector;
	
	static	Texture2D				texButtonBack;
	
	static	Rect					rectBGC;
	
	static	Rect					rectBuy;
	
	static	Rect					rectTitle;
	static	Rect					rectTitleContent;
	
	static	Rect					rectArtist;
	static	Rect					rectArtistContent;
	
	static	Rect					rectAlbum;
	
	static	Rect					rectTrackList;
	static	Rect					rectTrackEntry;
	static	Rect					rectTrackDuration;
	
	static	Rect					rectTrackSelector;
	
	static	Rect					rectButtonLeave;
	
	/// <summary>
	/// Index into Music.all shared by both windows; it must stay below Music.all.Count or the
	/// detail labels index out of range.
	/// </summary>
	public	static	byte			trackIndex;
	
	public	static	string			resource;
	
	// API Callback //
	public static void Start()
	{
		// For set name S the prefix becomes "GUI/S/JukeBox/GUI_S_", to which each texture name is
		// appended.
		resource				= "GUI/"+Game.setName+"/JukeBox/GUI_"+Game.setName+"_";
		texBGC					= Resources.Load(resource+"JukeBox_A") as Texture2D;
		texButton				= Resources.Load(resource+"JukeBoxButton_A") as Texture2D;
		texAlbum				= Resources.Load("GUI/Album/GUI_Album_A") as Texture2D;
		
		texSelector				= Resources.Load(resource+"JukeBoxSelector_A") as Texture2D;
		
		texButtonBack			= Resources.Load("GUI/Album/GUI_Album_A") as Texture2D;
		
		// Height is computed first, then reused as the width to make a centred square; with
		// coefSize 1 on 1920x1080 it is 1000x1000 at (460, 40).
		rectBGC					= new Rect(0, 0, 0, _GuiCore.coefSize*1000); rectBGC = new Rect((_GuiCore.screenSize.x-rectBGC.height)/2, (_GuiCore.screenSize.y-rectBGC.height)/2, rectBGC.height, rectBGC.height);
		
		rectBuy					= new Rect			(_GuiCore.coefSize*90, _GuiCore.coefSize*100, _GuiCore.coefSize*100, _GuiCore.coefSize*50);
		
		rectTitle				= new Rect			(rectBuy.x, _GuiCore.coefSize*180, _GuiCore.coefSize*100, rectBuy.height);
		rectTitleContent		= new Rect			(_GuiCore.coefSize*150, rectTitle.y+rectTitle.height, rectTitle.width, rectBuy.height);
		
		rectArtist				= new Rect			(rectBuy.x, rectTitleContent.y+rectTitleContent.height+_GuiCore.coefSize*10, rectTitle.width, rectBuy.height);
		rectArtistContent		= new Rect			(rectTitleContent.x, rectArtist.y+rectArtist.height, rectTitle.width, rectBuy.height);
		
		// Window-local coordinates: 100 units right of the background's centre and 50 from its
		// top.
		rectAlbum				= new Rect			(rectBGC.width/2+_GuiCore.coefSize*100, _GuiCore.coefSize*50,	_GuiCore.coefSize*350, _GuiCore.coefSize*350);
		
		// JUKE LIST //
		rectTrackList			= new Rect			(rectBGC.x+_GuiCore.coefSize*150, rectBGC.y+rectBGC.height/2, 0, rectBGC.height/2);
		rectTrackList.width		= rectBGC.width-_GuiCore.coefSize*150*2;
		
		// Each track row is 70 units high; row i is placed at y = 70 * i by ScrollContent.
		rectTrackEntry			= new Rect			(0, 0, rectBGC.width, _GuiCore.coefSize*70);
		
		rectTrackDuration		= new Rect			(0, rectTrackEntry.y, _GuiCore.coefSize*150, rectTrackEntry.height);
		// Pins the duration column to the right edge of the list window.
		rectTrackDuration.x		= rectTrackList.width-rectTrackDuration.width;
		
		// BUTTON //
		rectButtonLeave			= new Rect			(0, 0, _GuiCore.coefSize*500, _GuiCore.coefSize*150);
		// The Back button sits 85% of the way across the free horizontal space and 20 units above
		// the screen bottom.
		rectButtonLeave.x		= (_GuiCore.screenSize.x-rectButtonLeave.width)*0.85f;
		rectButtonLeave.y		= _GuiCore.screenSize.y-rectButtonLeave.height-_GuiCore.coefSize*20;
	}
	
	public static void OnGUI()
	{
		_GUI.BlackBgc();
		
		// Distinct window ids 5 and 6; bringing 6 to front keeps the track list clickable above
		// the background window.
		GUI.Window(5, rectBGC, WindowContent, "", _GUISkin.empty.FindStyle("Window"));
		
		GUI.Window(6, rectTrackList, ScrollContent, "", _GUISkin.empty.FindStyle("Window"));
		GUI.BringWindowToFront(6);
		
		if (GUI.Button(rectButtonLeave, LanguageManager.misc["Back"], _GUISkin.main.FindStyle("MenuButtonA")))
		{
			// Restores game speed and closes the overlay.
			Time.timeScale	= Game.gameSpeed;
			active = false;
		}
	}
	
	public static void WindowContent(int index)
	{
		GUI.DrawTexture(new Rect(0, 0, rectBGC.width, rectBGC.height), texBGC);
		
		GUI.Label(rectBuy,				"BUY NOW!!",										_GUISkin.jukeBox.FindStyle("Buy"));
	    
	    if (GUI.Button(rectAlbum,	texAlbum, _GUISkin.empty.FindStyle("Button")))
	    	VELDANIA.GUI.Web.OpenBrowser("https://music.example/album/there-is-only-a-step");
	    
		GUI.Label(rectTitle,			"TITLE :",											_GUISkin.jukeBox.FindStyle("Title"));
		GUI.Label(rectTitleContent,		Music.all[trackIndex].title,						_GUISkin.jukeBox.FindStyle("Label"));
		
		GUI.Label(rectArtist,			"ARTIST :",											_GUISkin.jukeBox.FindStyle("Title"));
		GUI.Label(rectArtistContent,	Music.all[trackIndex].artist,						_GUISkin.jukeBox.FindStyle("Label"));
	}
	
	public static void ScrollContent(int index)
	{
		// Juke Track List //
		for (byte i=0; i<Music.all.Count; ++i)
		{
			// Rows are laid out straight down with no scroll offset.
			Rect rectEntry	= new Rect(rectTrackEntry.x, rectTrackEntry.y+rectTrackEntry.height*i, rectTrackEntry.width, rectTrackEntry.height);
			if (i == trackIndex)
			{
				// The selected row gets the selector texture and yellow text; the colour goes back
				// to white at the end of every iteration.
				GUI.DrawTexture(rectEntry, texSelector, ScaleMode.StretchToFill);
				GUI.color	= Color.yellow;
			}
			if (GUI.Button(rectEntry,		(i+1)+". "+Music.all[i].title,					_GUISkin.jukeBox.FindStyle("Track")))
			{
				// Plays the loaded clip first, then records the selection for the highlight and
				// the detail labels.
				Bgm.Play(Music.Load(Music.all[i]));
				trackIndex	= i;
			}
			
			GUI.Label(new Rect(rectTrackDuration.x, rectTrackDuration.y+rectTrackDuration.height*i, rectTrackDuration.width, rectTrackDuration.height), Music.all[i].duration, _GUISkin.jukeBox.FindStyle("Track"));
			GUI.color	= Color.white;
		}
	}
	
}
