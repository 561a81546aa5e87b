/*
 * Gives the count, template A with "s" added above one, template B, then the direction text,
 * space-separated.
 */
using UnityEngine;

public class LanguageEnglish : MonoBehaviour {
	
	public static string NewWaveComing(string key,int count){
		string result = count+" "+LanguageManager.misc["WaveTemplateA"];
		if(count>1)
			result += "s";
		result += " "+LanguageManager.misc["WaveTemplateB"]+" "+LanguageManager.misc[key];
		return result;
	}
}
