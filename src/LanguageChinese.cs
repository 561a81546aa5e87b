/*
 * Joins the raw count, template A, direction text and template B, with no spaces.
 */
using UnityEngine;

public class LanguageChinese : MonoBehaviour {
	
	public static string NewWaveComing(string key,int count){
		return count+LanguageManager.misc["WaveTemplateA"]+LanguageManager.misc[key]+LanguageManager.misc["WaveTemplateB"];
	}
}
