/*
 * Register chooses the score call by Application.platform.
 */
using UnityEngine;

public class LeaderBoard : MonoBehaviour {
	public static void Start () {
	}	
	public static void Show () {
		if (Application.platform == RuntimePlatform.IPhonePlayer){
		}else  if (Application.platform == RuntimePlatform.Android){
		}
	}	
	/// <summary>
	/// GameCenter is called on the iPhone player and GooglePlay on Android; on any other platform
	/// the call does nothing.
	/// </summary>
	public static void Register (long score, string key) {
		if (Application.platform == RuntimePlatform.IPhonePlayer){
			GameCenter(score, key);
		}else  if (Application.platform == RuntimePlatform.Android){
			GooglePlay(score, key);
		}
	}
	public static void GameCenter (long score, string key) {
	}
	public static void GooglePlay (long score, string key) {		
	}
}
