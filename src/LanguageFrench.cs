/*
 * Gives the count, template A ending in "o" for exactly one and in a different suffix otherwise,
 * template B, then the direction.
 */
using UnityEngine;

public class LanguageFrench : MonoBehaviour {
	
	public static string NewWaveComing(string key,int count){
		string result = count+" "+LanguageManager.misc["WaveTemplateA"];
		if(count==1)
			result += "o";
		else
			result += "а";
		result += " "+LanguageManager.misc["WaveTemplateB"]+" ";
		return result + LanguageManager.misc[key];
	}
}
