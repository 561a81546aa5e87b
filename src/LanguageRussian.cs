/*
 * Joins the count, template A, template B and direction text with single spaces, with no plural
 * handling.
 */
using UnityEngine;

public class LanguageRussian : MonoBehaviour {
	
	public static string NewWaveComing(string key,int count){
		return count+" "+LanguageManager.misc["WaveTemplateA"]+" "+LanguageManager.misc["WaveTemplateB"]+" "+LanguageManager.misc[key];
	}
}
