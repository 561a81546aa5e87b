/*
 * Joins the LanguageManager.Int count, template A, direction text and template B, with no spaces.
 */
using UnityEngine;
using ArabicSupport;

public class LanguageArabic : MonoBehaviour {
	
	public static string NewWaveComing(string key,int count){
		return LanguageManager.Int(count)+LanguageManager.misc["WaveTemplateA"]+LanguageManager.misc[key]+LanguageManager.misc["WaveTemplateB"];
	}
}
