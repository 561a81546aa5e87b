/*
 * Sends Flurry events when social, mission and free-play sessions start, and logs every start and
 * end through _Debug. Event names join a prefix and a key, so mission key "7" sends "Mission_7".
 */
using UnityEngine;

public class Analytic : MonoBehaviour {
	private static string apiKey = string.Empty;	
	private static string freePlayStart = "FreePlay_Start";
	private static string freePlayEnd = "FreePlay_End";	// No Event Reached at End
	private static string mission = "Mission_";

	private static string social = "Social_";

	public static void Start(){
		Debug.Log ("Analytic.Stat() >> New");
		Debug.Log ("Analytic.Stat() >> New Done");
		apiKey = "YOUR_FLURRY_API_KEY";
		if(apiKey != string.Empty){
		}
	}

	public static void End(){		
		if(apiKey != string.Empty){ }
	}

	public static void SocialSessionStart(string key){
		_Debug ("Social", "Start", key);
		FlurryManager.logEvent(social + key);
	}
	
	/// <summary>
	/// Sends the same event name as SocialSessionStart for the same key.
	/// </summary>
	public static void SocialSessionEnd(string key){
		_Debug ("Social", "End", key);
		FlurryManager.logEvent(social + key);
	}
	
	public static void MissionSessionStart(string key){
		_Debug ("Mission", "Start", key);
		FlurryManager.logEvent(mission + key);
	}

	/// <summary>
	/// Only writes a log line; no event is sent when a mission ends.
	/// </summary>
	public static void MissionSessionEnd(string key){
		_Debug ("Mission", "End", key);
		// No Event
	}

	public static void FreePlaySessionStart(){
		_Debug ("FreePlay", "Start", "null");
		FlurryManager.logEvent(freePlayStart);
	}

	public static void FreePlaySessionEnd(){
		_Debug ("FreePlay", "End", "null");
		// No Event
	}

	/// <summary>
	/// ("Mission", "Start", "7") logs "Analytic.MissionSessionStart() &gt;&gt; 7;".
	/// </summary>
	private static void _Debug(string type, string state, string key){
		Debug.Log ("Analytic." + type + "Session" + state + "() >> " + key + ";");
	}
}
