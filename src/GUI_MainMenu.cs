/*
 * Builds and runs the title screen. It puts a textured background plane and a smoke effect in the
 * scene and draws a column of IMGUI buttons over them. Start runs once to create the scene objects
 * and the base sizes, and it must run before Init, which reads them. Init loads the textures for a
 * set, shows the menu camera, places the buttons off-screen and starts their slide. Each frame,
 * Update moves the buttons in and animates the background shader while OnGUI draws either the
 * language picker or the logo and buttons. End hides everything and unloads the textures that Init
 * loaded.
 */
using UnityEngine;

public class GUI_MainMenu : MonoBehaviour
{
    public static bool _isReady;
    static string resourceRoot = "GUI/";

    public static Rect rectButton;
    static Rect rect_LogoA, rect_LogoB;

    static Vector2 buttonSize;
    static Texture2D texButtonOn, texButtonOff;
    public static Texture2D texLogoA;
    static Texture2D texLogoB;

    static Texture2D texBGC;
    static GameObject goParent, goBGC, goBottomLine, goMenuEffect;

    static Material mat;
    /// <summary>
    /// Blend progress sweeps up and down between 0 and 1; blendCoef is its signed speed per second,
    /// and Update flips its sign.
    /// </summary>
    static float blendProgression = 0, blendCoef = 0.03f;
    static float ambiantPosition = 0;
    static string currentSetName;
    static bool doMissionFirstQuery;

    static string[] buttonLs = { "Missions", "FreePlay", "LoadGame", "Options", "Stats" };

    public static void Start()
    {
        goParent = new GameObject("GUI_MainMenu");
        goParent.transform.parent = ObjectList.goGUIStock.transform;

        goBGC = Object.Instantiate(Resources.Load("GUI/GUI_MainMenu_BGC")) as GameObject;
        goBGC.name = "GUI_MainMenu_BGC";
        goBGC.transform.parent = goParent.transform;
        // The background and bottom line use a Y scale of 0, so they are flattened to the XZ
        // plane.
        goBGC.transform.localScale = new Vector3(1.136F, 0, 0.7F);
        mat = goBGC.GetComponent<MeshRenderer>().material;

        goBottomLine = Object.Instantiate(Resources.Load("Misc/Plane")) as GameObject;
        goBottomLine.name = "GUI_MainMenu_BGC_BottomLine";
        goBottomLine.GetComponent<MeshRenderer>().material.mainTexture = _GUI.texRgbBlack;
        goBottomLine.transform.parent = goParent.transform;
        goBottomLine.transform.position = new Vector3(0, 0.2F, 0.7F);
        goBottomLine.transform.localScale = new Vector3(goBGC.transform.localScale.x, 0, 0.7F);

        // The smoke effect is parented under goParent, so it is hidden and shown with the rest of
        // the menu.
        goMenuEffect = Object.Instantiate(Resources.Load("Assets/FX/Set_A/FX_Menu_Smoke")) as GameObject;
        goMenuEffect.transform.parent = goParent.transform;

        // resize
        buttonSize = new Vector2(_GuiCore.coefSize * 600, _GuiCore.coefSize * 130F);

        //logos
        rect_LogoA = new Rect(0, _GuiCore.coefSize * 150F, _GuiCore.coefSize * 504F, _GuiCore.coefSize * 518F);
        // Logo B is only sized here and in Init; its X is derived from logo A in
        // InitForScreenRotation.
        rect_LogoB = new Rect(0, _GuiCore.coefSize * 250F, _GuiCore.coefSize * 676F, _GuiCore.coefSize * 138F);

        if (_GuiCore.isIphoneRatio)
        {
            // Phone ratios shrink both logos and their Y offset, e.g. logo A at coefSize 1 goes
            // from 504x518 to 420x431.7 on the iPhone ratio (divide by 1.2) and to about
            // 387.7x398.5 on the iPhone 5 ratio (divide by 1.3).
            rect_LogoA = new Rect(0, rect_LogoA.y / 1.2F, rect_LogoA.width / 1.2F, rect_LogoA.height / 1.2F);
            rect_LogoB = new Rect(0, rect_LogoB.y / 1.2F, rect_LogoB.width / 1.2F, rect_LogoB.height / 1.2F);
        }
        else if (_GuiCore.isIphone5Ratio)
        {
            rect_LogoA = new Rect(0, rect_LogoA.y / 1.3F, rect_LogoA.width / 1.3F, rect_LogoA.height / 1.3F);
            rect_LogoB = new Rect(0, rect_LogoB.y / 1.3F, rect_LogoB.width / 1.3F, rect_LogoB.height / 1.3F);
        }
    }

    public static void Init(string setName)
    {
        if (CameraCore.goCamera) { CameraCore.goCamera.SetActive(false); }
        goParent.SetActive(true);

        // Each texture is loaded only while its field is empty, so the first set name passed in
        // decides which textures stay cached.
        if (!texLogoA) { texLogoA = Resources.Load(resourceRoot + setName + "/GUI_" + setName + "_MainTitle_AA") as Texture2D; }
        if (!texLogoB) { texLogoB = Resources.Load(resourceRoot + setName + "/GUI_" + setName + "_MainTitle_AB") as Texture2D; }
        if (!texBGC) { texBGC = Resources.Load(resourceRoot + setName + "/GUI_" + setName + "_MainMenu_A") as Texture2D; }

        goBGC.GetComponent<MeshFilter>().renderer.material.mainTexture = texBGC;
        CameraMenu.SetRatio();

        CameraMenu.go.SetActive(true);

        // Recomputes rectButton and posXMax, and must come before the slide reset so the slide
        // lerps toward the current resolution.
        InitForScreenRotation();
        AppRun.ResetMenu();
        AppRun.isMenuMain = true;
        // Restarts the slide from the right edge; Update animates it only while show is set and
        // the language picker is closed.
        slideProgress = 0;
        doSlide = true;
        show = true;
        Time.timeScale = 1;
    }

    static float slideProgress;
    static float posXMax;
    static bool doSlide, show, hide;

    public static void Update()
    {
        if (doSlide && !AppRun.isMenuLanguage && show)
        {
            print(slideProgress);
            // At 0.1 per second the buttons take 10 seconds to reach their place.
            slideProgress += Time.deltaTime * 0.1F;

            if (slideProgress >= 1)
            {
                doSlide = false;
                slideProgress = 1;
            }

            // Slides the column from the screen's right edge to its resting X, e.g. on a 1920-wide
            // screen with posXMax 1320, progress 0.5 puts it at 1620.
            rectButton.x = Mathf.Lerp(_GuiCore.screenSize.x, posXMax, slideProgress);
        }

        blendProgression += Time.deltaTime * blendCoef;
        // Mathf.Lerp clamps its factor to 0..1, so _Blend stays between 0 and 1.5 even when
        // blendProgression briefly goes past 0 or 1.
        mat.SetFloat("_Blend", Mathf.Lerp(0, 1.5F, blendProgression));
        // Reversing the speed once progress leaves 0..1 makes a ping-pong with about 33 seconds
        // per direction at 0.03 per second.
        if (blendProgression > 1) { blendCoef = -0.03F; }
        else if (blendProgression < 0) { blendCoef = 0.03F; }

        // This offset grows without bound at 0.02 per second and is passed negated to both X and
        // Y, so the ambient pattern drifts diagonally.
        ambiantPosition += Time.deltaTime * 0.02F;
        mat.SetVector("_AmbientPos", new Vector4(-ambiantPosition, -ambiantPosition, 0, 0));
    }

    public static void OnGUI()
    {
        if (AppRun.isMenuLanguage)
        {
            // Picking a language returns true, and clearing the flag switches the next GUI pass to
            // the main buttons.
            if (GUI_MenuLanguage.OnGUIMain())
            {
                AppRun.isMenuLanguage = false;
            }
        }
        else
        {
            // While doMissionFirstQuery is set, nothing is drawn in this branch.
            if (!doMissionFirstQuery)
            {
                GUI.DrawTexture(rect_LogoA, texLogoA);

                int i = 0;

                for (i = 0; i < buttonLs.Length; i++)
                {
                    if (i == 1)
                    {
                        // FreePlay (index 1) appears only once missions 0, 1 and 2 are all done;
                        // the loop index still sets the Y position, so a hidden FreePlay leaves an
                        // empty slot.
                        if (!Missions.all[0].done || !Missions.all[1].done || !Missions.all[2].done) { continue; }// autorise free mode
                    }

                    Rect rect = new Rect(rectButton.x, rectButton.y + rectButton.height * i, rectButton.width, rectButton.height);

                    if (GUI.Button(rect, LanguageManager.misc[buttonLs[i]], _GUISkin.main.FindStyle("ButtonMainMenu")))
                    {
                        if (i == 0)
                        {
                            GUI_MenuMissions.Init();
                        }
                        else if (i == 1)
                        {
                            NewGameFree();
                        }
                        else if (i == 2)
                        {
                            GUI_MenuSaveLoad.Init();
                        }
                        else if (i == 3)
                        {
                            GUI_MenuOptions.Init();
                        }
                        else if (i == 4)
                        {
                            GUI_MenuStats.InitMenu();
                        }
                    }
                }

                GUI_Social.MainMenu();

                _GUI.Copyright();
            }
        }
    }



    /// <summary>
    /// Starts a free game first and then tears the menu down with End.
    /// </summary>
    public static void NewGameFree()// GUI callback		
    {
        GameNewFree.Start();
        End();
    }

    public static void End()
    {
        // Disabling the parent hides the background, bottom line and smoke together.
        goParent.SetActive(false);

        Resources.UnloadAsset(texBGC);
        Resources.UnloadAsset(texLogoA);
        Resources.UnloadAsset(texLogoB);

        CameraMenu.go.SetActive(false);

        AppRun.isMenuMain = false;
    }

    /// <summary>
    /// Right-aligns the five-button column and the logo for the current screen, with a bottom
    /// margin of 140, 25 or 10 times coefSize by ratio. For example, at 1920x1080 with coefSize 1
    /// and no special ratio the buttons are 600x130, x = 1320 and y = 1080 - 650 - 10 = 420.
    /// </summary>
    public static void InitForScreenRotation()
    {
        if (_GuiCore.isIpadRatio)
        {
            rectButton = new Rect(_GuiCore.screenSize.x - buttonSize.x, _GuiCore.screenSize.y - buttonSize.y * buttonLs.Length - _GuiCore.coefSize * 140F, buttonSize.x, buttonSize.y);
        }
        else if (_GuiCore.isIphoneRatio)
        {
            rectButton = new Rect(_GuiCore.screenSize.x - buttonSize.x, _GuiCore.screenSize.y - buttonSize.y * buttonLs.Length - _GuiCore.coefSize * 25F, buttonSize.x, buttonSize.y);
        }
        else
        {
            rectButton = new Rect(_GuiCore.screenSize.x - buttonSize.x, _GuiCore.screenSize.y - buttonSize.y * buttonLs.Length - _GuiCore.coefSize * 10F, buttonSize.x, buttonSize.y);
        }

        // Records the resting X as the slide target; Init then moves the column off to the right
        // through Update's lerp.
        posXMax = rectButton.x;

        if (_GuiCore.isIpadRatio)
        {
            rect_LogoA.x = _GuiCore.screenSize.x - rect_LogoA.width - _GuiCore.coefSize * 100F;
        }
        else if (_GuiCore.isIphoneRatio)
        {
            rect_LogoA.x = _GuiCore.screenSize.x - rect_LogoA.width - _GuiCore.coefSize * 150F;
        }
        else
        {
            rect_LogoA.x = _GuiCore.screenSize.x - rect_LogoA.width - _GuiCore.coefSize * 200F;
        }
        // Logo B is placed flush against the left edge of logo A.
        rect_LogoB.x = rect_LogoA.x - rect_LogoB.width;
    }
}
