/*
 * Builds a fixed English phrase, adding "s" above one, then the localized direction text.
 */
using UnityEngine;

public class LanguageJapanese : MonoBehaviour {
	
	public static string NewWaveComing(string key,int count){
		string result = count+" "+"enemie";
		if(count>1)
			result += "s";
		result += " "+"coming from the ";
		return result + LanguageManager.misc[key];
	}
}
