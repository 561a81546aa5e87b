/*
 * Starts the Facebook SDK with FB.Init and records when it has finished. ShowFeed posts a feed
 * story built from the static settings in _Social. The login and feed callbacks store a text
 * summary of each result in lastResponse, and the feed callback also stores any texture in
 * lastResponseTexture.
 */
using UnityEngine;
using System.Collections.Generic;

public class SocialFacebook : MonoBehaviour {
	private static string FaceBookAppID = "YOUR_FACEBOOK_APP_ID";	
	private static string lastResponse = string.Empty;
	private static string ApiQuery = string.Empty;
	private static Texture2D lastResponseTexture=null;
	/// <summary>
	/// Set to true only in OnInitComplete.
	/// </summary>
	private static bool isFacebookInit = false;
	
	public static void Start(){
		Debug.Log("SocialFacebook.Start()");
	
		FB.Init(OnInitComplete, OnHideUnity, null);		
	}
	
	private static void OnInitComplete()
	{
		Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
		isFacebookInit = true;
	}

	/// <summary>
	/// The SDK calls this when it hides or shows the game; here it only logs.
	/// </summary>
	private static void OnHideUnity(bool isGameShown)
	{
		Debug.Log("Is game showing? " + isGameShown);
	}
	
	#region login
	private static void CallFBLogin()
	{
		FB.Login("email,publish_actions", LoginCallback);
	}
	
	/// <summary>
	/// An error is recorded first; otherwise a user who is still not logged in is recorded as a
	/// cancel, and a successful login leaves lastResponse unchanged.
	/// </summary>
	private static void LoginCallback(FBResult result)
	{
		if (result.Error != null)
		{
			lastResponse = "Error Response:\n" + result.Error;
		}
		else if (!FB.IsLoggedIn)
		{
			lastResponse = "Login cancelled by Player";
		}
	}
	#endregion			
	#region CallFBFeed
	/// <summary>
	/// Uses urlAndroid as the link on every platform, with the app name, detail and icon from
	/// _Social.
	/// </summary>
	public static void ShowFeed(){
		FB.Feed(
			string.Empty, 
			_Social.urlAndroid, 
			string.Empty,
			_Social.appName, 
			_Social.appDetail, 
			_Social.urlIcon,			
			string.Empty, 
			string.Empty, 
			string.Empty, 
			string.Empty,						
			new Dictionary<string, string[]>(),
			Callback);
		
	}
	/// <summary>
	/// The texture is cleared first so a result never keeps an older image. ApiQuery is never
	/// assigned in this class, so here a success always takes the text branch.
	/// </summary>
	private static void Callback(FBResult result)
	{
		lastResponseTexture = null;
		if (result.Error != null)
		{
			lastResponse = "Error Response:\n" + result.Error;
		}
		else if (!ApiQuery.Contains("/picture"))
		{
			lastResponse = "Success Response:\n" + result.Text;
		}
		else
		{
			lastResponseTexture = result.Texture;
			lastResponse = "Success Response:\n";
		}
	}
	#endregion
}
