/*
 * Runs the sliding stats panel in the bottom-right corner, showing cash, Cash.slot, energy used
 * over energy slots, active enemies and the clock. Start computes the layout once and parks the
 * panel hidden, and Init loads the set-specific textures. Each OnGUI call advances the slide and
 * the blink timer, then draws the window, whose tab button toggles the slide unless isFrozen.
 * NoCash and NoEnergy force the panel open and flash a red bar over the matching row for a limited
 * time.
 */
using UnityEngine;

public class GUI_InGameStats : MonoBehaviour	
{
	public static bool _isReady;
	public static bool isFrozen;
	public static bool isOpen;

	static bool noCash;
	static bool noEnergy;

	public static bool showWindow;
	public static bool buttonPressed;
	
	static int i;
	
	static float posShow;
	static float posHide;
	
	/// <summary>
	/// Pixels moved per OnGUI call, not per second, so the slide speed depends on how often the GUI
	/// runs.
	/// </summary>
	static float coefSlide = 10f;

	public static Rect rectWindow;
	public static Rect rectButton;
	static Rect rectBGC;
	static Rect rectCashCoef;
	static Rect rectCash;
	static Rect rectEnergy;
	static Rect rectEnemie;
	static Rect rectTimer;
	
	static Rect rectNoResource;
	
	static Texture texBGC;
	static Texture texButton;

	static Texture texNoResource;
	
	static int selected;

	static float noResourceBlinkLast;
	static float noResourceBlinkLife = 6;
	static float noResourceBlinkDelay = 0.5f;
	static float noResourceBlinkStart;
	static bool noResourceBlinkShow;

	public static void Start()
	{
		Vector2 v2 = new Vector2(_GuiCore.coefSize * 200, _GuiCore.coefSize * 43);
		Vector2 v2_windowPos = new Vector2(_GuiCore.coefSize * 220, _GuiCore.coefSize * 20);
		float space = _GuiCore.coefSize * 34;
		
		rectButton = new Rect(0, 0, _GuiCore.coefSize * 150, _GuiCore.coefSize * 150);
		rectBGC = new Rect(rectButton.width * 0.6f, 0, _GuiCore.coefSize * 350, _GuiCore.coefSize * 400);
		rectButton.y = rectBGC.height - rectButton.height;
		
		// Rows step down by 43 + 34 = 77 scaled units from y 20, so with coefSize 1 they start at
		// 20, 97, 174, 251 and 328.
		rectCash = new Rect(v2_windowPos.x, v2_windowPos.y + (v2.y + space) * 0, v2.x, v2.y);
		rectCashCoef = new Rect(v2_windowPos.x, v2_windowPos.y + (v2.y + space) * 1, v2.x, v2.y);
		rectEnergy = new Rect(v2_windowPos.x, v2_windowPos.y + (v2.y + space) * 2, v2.x, v2.y);
		rectEnemie = new Rect(v2_windowPos.x, v2_windowPos.y + (v2.y + space) * 3, v2.x, v2.y);
		rectTimer = new Rect(v2_windowPos.x, v2_windowPos.y + (v2.y + space) * 4, v2.x, v2.y);
		
		rectWindow = new Rect(0, _GuiCore.screenSize.y - rectBGC.height, rectButton.width + rectBGC.width, rectBGC.height);

		// With coefSize 1 on a 1920-wide screen the window is 500 wide. Open x is 1920 - 500 + 60
		// = 1480 and closed x is 1920 - 105 = 1815, which leaves 105 units of the tab visible.
		posShow = _GuiCore.screenSize.x - rectWindow.width + rectButton.width * 0.4f;
		posHide = _GuiCore.screenSize.x - rectButton.width * 0.7f;
		rectWindow.x = posHide;

		texNoResource = Resources.Load("GUI/GUI_NoResource_A") as Texture2D;
		
		rectNoResource = new Rect(0, _GuiCore.coefSize * 5, rectWindow.width, v2.y * 1.8f);
		
		_isReady = true;
	}

	public static void Init(string name)
	{
		isFrozen = false;
		isOpen = false;
		
		texBGC = Resources.Load("GUI/" + name + "/GUI_" + name + "_MenuStats_BGC") as Texture;
		texButton = Resources.Load("GUI/" + name + "/GUI_" + name + "_MenuStats_Button") as Texture;
		
		_isReady = true;
	}

	public static void OnGUI()
	{
		if (noCash || noEnergy)
		{
			// Once the life span has passed, both flags are cleared, which stops the highlight
			// whatever the current blink phase is.
			if (noResourceBlinkStart + noResourceBlinkLife >= Time.time)
			{
				if (Time.time > noResourceBlinkLast + noResourceBlinkDelay)
				{
					noResourceBlinkLast = Time.time;
					noResourceBlinkShow = !noResourceBlinkShow;
				}
			}
			else
			{
				ResetBlink();
			}
		}
		
		if (buttonPressed)
		{
			if (showWindow)
			{
				rectWindow.x -= coefSlide;
				// Any overshoot is clamped and the slide stops; going from 1815 to 1480 takes 34
				// steps of 10.
				if (rectWindow.x <= posShow)
				{
					buttonPressed = false;
					rectWindow.x = posShow;
					isOpen = true;
				}
			}
			else
			{
				rectWindow.x += coefSlide;
				if (rectWindow.x >= posHide)
				{
					buttonPressed = false;
					rectWindow.x = posHide;
					isOpen = false;
				}
			}
		}

		GUI.Window(-1, rectWindow, WindowContent, string.Empty, _GUISkin.empty.FindStyle("Window"));
	}
	
	static void WindowContent(int WindowID)
	{
		// Clicks are consumed but ignored while frozen.
		if (GUI.Button(rectButton, texButton, _GUISkin.empty.FindStyle("Button")) && !isFrozen)
		{
			buttonPressed = true;
			showWindow = !showWindow;
			Sfx.Play("MenuSlideA");
		}
		
		// STATS
		if (rectWindow.x < posHide)
		{
			// BGC
			GUI.DrawTexture(rectBGC, texBGC);

			GUI.color = Color.black;
			GUI.Label(rectCashCoef, LanguageManager.Int(Cash.slot), _GUISkin.main.FindStyle("MenuInGameStats"));

			GUI.Label(rectCash, LanguageManager.Int(Game.datas.cash), _GUISkin.main.FindStyle("MenuInGameStats"));
			// Red when more energy is used than is available, green when capacity is spare; when
			// the two are equal, the black set above stays.
			if (Game.datas.energySlot < Game.datas.energyUsed)
			{
				GUI.color = Color.red;
			}
			else if (Game.datas.energySlot > Game.datas.energyUsed)
			{
				GUI.color = Color.green;
			}
						
			GUI.Label(rectEnergy, LanguageManager.Int(Game.datas.energyUsed + "/" + Game.datas.energySlot), _GUISkin.main.FindStyle("MenuInGameStats"));

			GUI.color = Color.black;
			GUI.Label(rectEnemie, LanguageManager.Int(Game.datas.mobActive), _GUISkin.main.FindStyle("MenuInGameStats"));

			GUI.Label(rectTimer, LanguageManager.Int(WeatherDayNight.Clock()), _GUISkin.main.FindStyle("MenuInGameStats"));

			if (noResourceBlinkShow)
			{
				GUI.color = Color.red;
				
				if (noCash)
				{
					// The bar is 1.8 row heights tall starting at y 5, so at coefSize 1 it spans 5
					// to 82 and covers the cash row. The energy bar starts two bar heights lower,
					// at 159.8, over the energy row at 174.
					GUI.DrawTexture(new Rect(0, rectNoResource.y, rectWindow.width, rectNoResource.height), texNoResource);
				}

				if (noEnergy)
				{
					GUI.DrawTexture(new Rect(0, rectNoResource.y + rectNoResource.height * 2, rectWindow.width, rectNoResource.height), texNoResource);
				}
			}
		}
	}
	
	public static void InitForScreenRotation()
	{
		// Recomputes both slide ends for the new screen width and snaps the panel to the end it
		// rests at or is heading to.
		posShow = _GuiCore.screenSize.x - rectWindow.width + rectButton.width * 0.4f;
		posHide = _GuiCore.screenSize.x - rectButton.width * 0.7f;
		
		if (showWindow)
		{
			rectWindow.x = posShow;
		}
		else
		{
			rectWindow.x = posHide;
		}
		
		rectWindow.y = _GuiCore.screenSize.y - rectBGC.height;
	}
	
	public static void NoCash()
	{
		noResourceBlinkShow = true;
		// Restarting the timer gives a full life span from now, even if a blink was already
		// running.
		noResourceBlinkStart = Time.time;
		
		noCash = true;
		ShowWindow();
	}
	
	public static void NoEnergy()
	{
		noResourceBlinkShow = true;
		noResourceBlinkStart = Time.time;
		
		noEnergy = true;
		ShowWindow();
	}

	public static void ResetBlink()
	{
		noCash = noEnergy = false;	
	}
			
	static void ShowWindow()
	{
		showWindow = buttonPressed = true;
		Sfx.Play("MenuSlideA");
	}
	
	public static void Reset()
	{
		buttonPressed = false;
		showWindow = false;
		isOpen = false;
		rectWindow.x = posHide;
	}
}
