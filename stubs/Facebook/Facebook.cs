// Stand-in for the Facebook SDK for Unity (a sign-in and feed service, not rebuilt here): Init
// answers at once, nobody is ever signed in, and Login and Feed answer with a result saying so.
// Each call prints one line.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook
{
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isUnityShown);
	public delegate void FacebookDelegate(FBResult result);
}

public class FBResult
{
	public string Error { get; private set; }
	public string Text { get; private set; }
	public Texture2D Texture { get; private set; }
	public FBResult(string error, string text) { Error = error; Text = text; }
}

public static class FB
{
	const string notSignedIn = "not signed in";

	public static bool IsLoggedIn { get { return false; } }

	public static void Init(Facebook.InitDelegate onInitComplete, Facebook.HideUnityDelegate onHideUnity = null, string authResponse = null)
	{
		Debug.Log("FB.Init: ready, " + notSignedIn);
		if (onInitComplete != null) onInitComplete();
	}

	public static void Login(string scope = "", Facebook.FacebookDelegate callback = null)
	{
		Debug.Log("FB.Login(" + scope + "): " + notSignedIn);
		if (callback != null) callback(new FBResult(null, ""));
	}

	public static void Feed(string toId = "", string link = "", string linkName = "", string linkCaption = "", string linkDescription = "",
		string picture = "", string mediaSource = "", string actionName = "", string actionLink = "", string reference = "",
		Dictionary<string, string[]> properties = null, Facebook.FacebookDelegate callback = null)
	{
		Debug.Log("FB.Feed(" + link + ", " + linkCaption + "): error, " + notSignedIn);
		if (callback != null) callback(new FBResult(notSignedIn, ""));
	}
}
