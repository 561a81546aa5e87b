/*
 * Shows the mission selection screen inside the two windows provided by GUI_MenuCommon: a
 * scrollable list of missions on the left and the chosen mission's map and stats on the right.
 * Start sizes the rectangles from those windows and sets _isReady. Init caches the map background
 * once per set, sets the scroll range, selects the first mission and raises the menu flag. A
 * mission can be picked only when it is the first, is already done, or follows a done mission.
 * Locked missions show greyed as "???". Pressing the common frame's Start button hands the
 * selected mission to GameNewMission.
 */
using UnityEngine;

public class GUI_MenuMissions : MonoBehaviour
{
    public static bool _isReady;

    static Rect rectButton;
    static Rect rectMapSlot;
    static Rect rectInfoDescription, rectInfoDifficulty;

    static Texture2D texMapSlot;
    static string currentSetName;
    static int missionIndex;

    public static void Start()
    {
        // Buttons span the left window minus 200 * coefSize and are centred in it horizontally.
        rectButton = new Rect(0, 0, GUI_MenuCommon.rectWindowLeft.width - _GuiCore.coefSize * 200, _GuiCore.coefSize * 150);
        rectButton.x = (GUI_MenuCommon.rectWindowLeft.width - rectButton.width) / 2;

        float groundSize = _GuiCore.coefSize * 250;
        rectMapSlot = new Rect(GUI_MenuCommon.rectWindowRight.width - _GuiCore.coefSize * 80 - groundSize, _GuiCore.coefSize * 100, groundSize, groundSize);
        rectInfoDifficulty = new Rect(_GuiCore.coefSize * 90, rectMapSlot.y, GUI_MenuCommon.rectWindowRight.width - _GuiCore.coefSize * 200, _GuiCore.coefSize * 30);
        rectInfoDescription = new Rect(_GuiCore.coefSize * 90, rectMapSlot.y + rectMapSlot.height + _GuiCore.coefSize * 20, GUI_MenuCommon.rectWindowRight.width - _GuiCore.coefSize * 160, _GuiCore.coefSize * 300);

        _isReady = true;
    }

    public static void Init()
    {
        // The map-slot texture is reloaded only when the game's set name has changed since the
        // last Init.
        if (Game.setName != currentSetName)// init right part
        {
            currentSetName = Game.setName;
            texMapSlot = Resources.Load("GUI/Set_A/GUI_Set_A_Mission_Map_A") as Texture2D;
            // Development builds mark the first mission as done.
            if (Debug.isDebugBuild) { Missions.all[0].done = true; }// demo debug
        }

        // The first argument is the window height minus the full list height, negative when the
        // list overflows, e.g. 800 - 150 * 8 = -400 lets the list scroll up 400 pixels.
        GUI_MenuCommon.SetScrollMin((int)(GUI_MenuCommon.rectWindowLeft.height - (rectButton.height * Missions.all.Count)), 0);
        GUI_MenuCommon.Init();
        AppRun.isMenuMissions = true;
        // Reselecting mission 0 on every Init makes the Start button available as soon as the
        // screen opens.
        missionIndex = 0;
    }

    public static void OnGUI()
    {
        // With a valid selection the frame gets a Start label, and a true return from it launches
        // that mission; otherwise the Start label is empty.
        if (missionIndex >= 0)
        {
            if (GUI_MenuCommon.OnGUI(LanguageManager.misc["Missions"], LanguageManager.misc["Start"], LanguageManager.misc["Back"]))
            {
                InitMission(Missions.all[missionIndex]);
            }
        }
        else { GUI_MenuCommon.OnGUI(LanguageManager.misc["Missions"], string.Empty, LanguageManager.misc["Back"]); }

        // Window ids 1 and 2 keep the two IMGUI windows distinct.
        GUI.Window(1, GUI_MenuCommon.rectWindowLeft, WindowLeftContent, string.Empty, _GUISkin.empty.FindStyle("Window"));
        GUI.Window(2, GUI_MenuCommon.rectWindowRight, WindowRightContent, string.Empty, _GUISkin.empty.FindStyle("Window"));
    }

    static void WindowLeftContent(int index)
    {
        GUI_MenuCommon.VerticalScrollLeft();

        int i = 0;

        for (i = 0; i < Missions.all.Count; i++)
        {
            // The scroll value is added to each row's Y, so the whole list shifts by the current
            // scroll offset.
            Rect rect = new Rect(rectButton.x, (rectButton.height * i) + GUI_MenuCommon.verticalScrollLeft._value, rectButton.width, rectButton.height);

            if (missionIndex == i) { GUI.Label(rect, (i + 1) + " - " + Missions.all[i].name, _GUISkin.main.FindStyle("MenuMissionSelected")); }
            else
            {
                bool result = false;

                // Unlock rule traced: for i = 2 not done, the row is clickable only if mission 1
                // is done; done missions and mission 0 are always clickable.
                if (i > 0 && !Missions.all[i].done)
                {
                    if (Missions.all[i - 1].done) { result = true; }
                }
                else { result = true; }

                if (result)
                {
                    if (GUI.Button(rect, (i + 1) + " - " + Missions.all[i].name, _GUISkin.main.FindStyle("MenuMissionNotSelected")))
                    {
                        missionIndex = i;
                    }
                }
                else
                {
                    // Locked rows are drawn at 30% alpha, and the colour is reset afterwards so
                    // later controls are not faded; clicks on them are ignored.
                    GUI.color = new Color(1, 1, 1, 0.3F);
                    GUI.Button(rect, (i + 1) + " - " + "???", _GUISkin.main.FindStyle("MenuButtonB"));
                    GUI.color = new Color(1, 1, 1, 1);
                }
            }
        }
    }

    static void WindowRightContent(int index)
    {
        // The slot background is always drawn; a mission's own map, when present, is laid over it
        // at half opacity.
        GUI.DrawTexture(rectMapSlot, texMapSlot);

        if (missionIndex >= 0 && missionIndex < Missions.all.Count)
        {
            if (Missions.all[missionIndex].texMap)
            {
                GUI.color = new Color(1, 1, 1, 0.5F);
                GUI.DrawTexture(rectMapSlot, Missions.all[missionIndex].texMap);
                GUI.color = Color.white;
            }

            // Stats are placed every second row, at 0, 2, 4 and 6 label heights below the top,
            // e.g. y, y+60, y+120 and y+180 at coefSize 1, leaving a blank row between them.
            GUI.Label(rectInfoDifficulty, LanguageManager.misc["Difficulty"] + " : " + LanguageManager.Int((int)Missions.all[missionIndex].difficulty), _GUISkin.main.FindStyle("MenuMissionDifficulty"));
            GUI.Label(new Rect(rectInfoDifficulty.x, rectInfoDifficulty.y + rectInfoDifficulty.height * 2, rectInfoDifficulty.width, rectInfoDifficulty.height), LanguageManager.misc["TimeStart"] + " : " + LanguageManager.Int((int)Missions.all[missionIndex].timeStart), _GUISkin.main.FindStyle("MenuMissionDifficulty"));
            GUI.Label(new Rect(rectInfoDifficulty.x, rectInfoDifficulty.y + rectInfoDifficulty.height * 4, rectInfoDifficulty.width, rectInfoDifficulty.height), LanguageManager.misc["OreStart"] + " : " + LanguageManager.Int((int)Missions.all[missionIndex].cashStart), _GUISkin.main.FindStyle("MenuMissionDifficulty"));
            GUI.Label(new Rect(rectInfoDifficulty.x, rectInfoDifficulty.y + rectInfoDifficulty.height * 6, rectInfoDifficulty.width, rectInfoDifficulty.height), LanguageManager.misc["Season"] + " : " + LanguageManager.misc[Missions.all[missionIndex].season], _GUISkin.main.FindStyle("MenuMissionDifficulty"));
            GUI.Label(rectInfoDescription, "\"" + Missions.all[missionIndex].descriptionMenu + "\"", _GUISkin.main.FindStyle("MenuMissionDescription"));
        }
    }

    public static void InitMission(SD_Mission mission)
    {
        // Logs the mission key and then starts the mission through GameNewMission.
        print(mission.key);
        GameNewMission.Start(mission);
    }
}
