/*
 * Lays out one flag button for each entry in LanguageManager.all and draws them in two places: as
 * a full-screen picker on a black background, and as a small horizontal strip in the options menu.
 * Start fills the shared buttons list once, and each call appends another full set, so every other
 * method depends on it having run. In the picker, an Ouya controller stick can move the highlight,
 * and a click commits the choice through LanguageManager.SetLanguage.
 */
using System.Collections.Generic;
using UnityEngine;

public class GUI_MenuLanguage : MonoBehaviour
{
    /// <summary>
    /// Number of rows in the picker; the vertical stick step moves by buttons.Count / lineCount.
    /// </summary>
    static byte lineCount = 2;

    static int languageIndex = 0;
    /// <summary>
    /// Set while either stick axis is off centre, so one push moves the highlight by only one step.
    /// </summary>
    static bool stickHeld;

    public static List<ButtonLanguage> buttons = new List<ButtonLanguage>();

    public static void Start()
    {
        Rect rectButtonMain = new Rect(0, 0, 450 * _GuiCore.coefSize, 300 * _GuiCore.coefSize);
        rectButtonMain.x = (_GuiCore.screenSize.x - (LanguageManager.all.Length / lineCount) * rectButtonMain.width) / 2;
        rectButtonMain.y = (_GuiCore.screenSize.y - rectButtonMain.height) / 2;

        Rect rectButtonOptions;
        rectButtonOptions = new Rect(0, 0, 100 * _GuiCore.coefSize, 70 * _GuiCore.coefSize);
        rectButtonOptions.x = _GuiCore.coefSize * 100;
        rectButtonOptions.y = _GuiCore.coefSize * 50;

        byte i = 0;
        Vector2 v;
        v = new Vector2();
        foreach (string l in LanguageManager.all)
        {
            // Columns come from i % 3 in a centred three-wide grid, e.g. a 1920-wide screen with
            // 450-wide buttons gives a left edge of 285, so button 4 (column 1) sits at x = 735.
            v.x = (_GuiCore.screenSize.x - rectButtonMain.width * 3) / 2 + rectButtonMain.width * (i % 3);
            // The first half of the languages (integer half of the count) goes on the row above
            // the screen's centre line and the rest on the row below it.
            if (i >= System.Convert.ToByte(LanguageManager.all.Length / 2))
            {
                v.y = _GuiCore.screenSize.y / 2;
            }
            else
            {
                v.y = _GuiCore.screenSize.y / 2 - rectButtonMain.height;
            }

            buttons.Add(new ButtonLanguage()
            {
                rectMain = new Rect(v.x, v.y, rectButtonMain.width, rectButtonMain.height),
                rectOptions = new Rect(rectButtonOptions.x + rectButtonOptions.width * i, rectButtonOptions.y, rectButtonOptions.width, rectButtonOptions.height),
                textureON = Resources.Load("GUI/Set_A/GUI_LanguageFlag_A_" + l + "_ON") as Texture2D,
                textureOFF = Resources.Load("GUI/Set_A/GUI_LanguageFlag_A_" + l + "_OFF") as Texture2D, language = l
            });

            i++;
        }
    }

    public static bool OnGUIMain()
    {
        _GUI.BlackBgc();

        if (ControllerCore.isOuya)
        {
            if (!stickHeld && Input.GetAxis("Joy1 Axis 5") > 0)
            {
                languageIndex++;
            }
            else if (!stickHeld && Input.GetAxis("Joy1 Axis 5") < 0)
            {
                languageIndex--;
            }
            else if (!stickHeld && Input.GetAxis("Joy1 Axis 6") > 0)
            {
                // Moves by a full row, e.g. 3 entries when there are 6 buttons.
                languageIndex += buttons.Count / lineCount;
            }
            else if (!stickHeld && Input.GetAxis("Joy1 Axis 6") < 0)
            {
                languageIndex -= buttons.Count / lineCount;
            }

            stickHeld = Input.GetAxis("Joy1 Axis 5") != 0 || Input.GetAxis("Joy1 Axis 6") != 0;
            // Clamping keeps the index on a real button; the stick only sets current for
            // highlighting, and SetLanguage runs only on a click.
            languageIndex = Mathf.Clamp(languageIndex, 0, buttons.Count - 1);
            LanguageManager.current = buttons[languageIndex].language;
        }

        int i = 0;

        Texture t;


        for (i = 0; i < buttons.Count; i++)
        {
            if (buttons[i].language == LanguageManager.current) { t = buttons[i].textureON; }
            else { t = buttons[i].textureOFF; }

            Rect rect = buttons[i].rectMain;

            GUI.DrawTexture(rect, t);

            if (GUI.Button(rect, string.Empty, _GUISkin.empty.button))
            {
                // Returns as soon as a flag is clicked, so the remaining flags are not drawn that
                // frame.
                LanguageManager.SetLanguage(buttons[i].language);

                return true;
            }
        }

        return false;
    }

    public static float OnGUIOptions(float posY)
    {
        Texture t;

        foreach (ButtonLanguage b in buttons)
        {
            if (b.language == LanguageManager.current) { t = b.textureON; }
            else { t = b.textureOFF; }

            Rect rect = b.rectOptions;

            rect.y += posY;

            GUI.DrawTexture(rect, t);

            if (GUI.Button(rect, string.Empty, _GUISkin.empty.button))
            {
                LanguageManager.SetLanguage(b.language);
            }
        }

        // Returns the strip's bottom edge in its unshifted layout (120 * coefSize) rather than
        // adding posY, and it reads buttons[0], so at least one button must exist.
        return buttons[0].rectOptions.y + buttons[0].rectOptions.height;
    }

    public static bool Button(ButtonLanguage button, Rect rect, float posY)
    {
        Texture t;

        if (button.language == LanguageManager.current) { t = button.textureON; }
        else { t = button.textureOFF; }

        rect.y += posY;

        GUI.DrawTexture(rect, t);

        // Unlike the other two draws, this one also passes the flag texture as the button's
        // content.
        if (GUI.Button(rect, t, _GUISkin.empty.button))
        {
            LanguageManager.SetLanguage(button.language);
            return true;
        }

        return false;
    }
}
