/*
 * Loads localised UI text for the current language code and routes text through per-language
 * helpers. SetLanguage fills eight static dictionaries from tab-separated text assets via Load. It
 * then tells missions, GUI screens and the skin to refresh, so they read the new dictionaries. For
 * Arabic, both dictionary values and numbers pass through ArabicFixer before display.
 */
using UnityEngine;
using System.Collections.Generic;
using ArabicSupport;

public class LanguageManager : MonoBehaviour
{
	// VARIABLES -----------------------------------------------------------------------------------------------------
	static public Dictionary<string, string> about;
	static public Dictionary<string, string> misc;
	static public Dictionary<string, string> options;
	static public Dictionary<string, string> saveLoad;
	static public Dictionary<string, string> stats;
	static public Dictionary<string, string> tutoIntro;
	static public Dictionary<string, string> tutoBasic;
	static public Dictionary<string, string> tutoAdvanced;

	/// <summary>
	/// Starts as English, but the dictionaries stay null until SetLanguage runs.
	/// </summary>
	static public string current = "EN";
	static public string[] all = new string[]{"AR", "FR", "EN", "CH", "RU", "SP"};
	
	// METHODS -------------------------------------------------------------------------------------------------------
	static public void SetLanguage(string language)
	{
		current = language;
		
		about 		= Load(Game.setName, current, "About");
		misc 		= Load(Game.setName, current, "Misc");
		options 	= Load(Game.setName, current, "Option");
		saveLoad 	= Load(Game.setName, current, "SaveLoad");
		stats 		= Load(Game.setName, current, "Stats");
		tutoIntro 	= Load(Game.setName, current, "TutoIntro");
		tutoBasic	= Load(Game.setName, current, "TutoBasic");	
		tutoAdvanced= Load(Game.setName, current, "TutoAdvanced");
		
		Missions.LoadLanguage(Game.setName, current);
		
		GUI_About.SetLanguage();
		GUI_MenuOptions.SetLanguage();
		
		_GUISkin.Load();
	}
	// -------------------------
	static public string NewWaveComing(string directionKey, int count)
	{
		// Picks the per-language formatter by code; an unmatched code returns "noFound".
		if(current == "AR")
			return LanguageArabic.NewWaveComing(directionKey, count);
		else if(current == "CH")
			return LanguageChinese.NewWaveComing(directionKey, count);
		else if(current == "EN")
			return LanguageEnglish.NewWaveComing(directionKey, count);
		else if(current == "FR")
			return LanguageFrench.NewWaveComing(directionKey, count);
		else if(current == "JP")
			return LanguageJapanese.NewWaveComing(directionKey, count);
		else if(current == "RU")
			return LanguageRussian.NewWaveComing(directionKey, count);
		else if(current == "SP")
			return LanguageSpanish.NewWaveComing(directionKey, count);
		else
			return "noFound";
	}
	// -------------------------
	static public string Int(int _int)
	{
		return Int(_int.ToString());
	}
	static public string Int(string label)
	{
		if(current == "AR")
		{
			// Arabic text is run through ArabicFixer; every other language passes through
			// unchanged.
			return ArabicFixer.Fix(label, true, true);
		}
		else
		{
			return label;
		}
	}
	// -------------------------
	static public Dictionary<string, string> Load(string setName, string language, string type)
	{
		Dictionary<string, string> _dictionary = new Dictionary<string, string>();
		
		// load text asset
		string _folder = "Gameplay/" + setName + "/_" + language + "/GamePlay_" + setName + "_" + language + "_" + type;
		TextAsset _txt = (TextAsset)Resources.Load(_folder);
		// parse content & setting dictionnary
	    string content = _txt.text;
		string[] lines = VELDANIA.Parse.String.ToArray(content, "\n");
	    // Starts at index 2, so the first two lines of each asset are never read as entries.
	    for (int ic = 2; ic < lines.Length; ic++)
		{
			if(lines[ic] != string.Empty)
			{
				string[] datas = VELDANIA.Parse.String.ToArray(lines[ic], "\t");
				// A row needs a non-empty key in the first tab column and a non-empty value in the
				// second. A repeated key makes Dictionary.Add throw.
				if(datas[0] != string.Empty && datas[1] != string.Empty)
				{
					datas[1] = datas[1].Replace("\"", string.Empty);
					// Turns the two-character sequence backslash-n in the sheet into a real line
					// break.
					datas[1] = datas[1].Replace("\\n", "\n");
					
					if(language == "AR")
					{
						datas[1] = ArabicFixer.Fix(datas[1], true, true);
					}
					
					_dictionary.Add(datas[0], datas[1]);
				}
			}			
		}

		return _dictionary;
	}
}
