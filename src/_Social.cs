/*
 * Holds static sharing settings read by SocialFacebook.ShowFeed. Start passes straight through to
 * SocialFacebook.Start, which must run before any feed is posted.
 */
using UnityEngine;

public class _Social : MonoBehaviour {
	public static string urlIos = "http://tinyurl.com/myq4kkn";
	public static string urlAndroid = "http://tinyurl.com/myq4kkn";	
	
	public static string urlIcon = string.Empty;
	public static string appName = "studio.example - Shiro";
	public static string appDetail = "RTS-Defender game for iOS and Android";
	
	public static string screenshotFilename = "SocialScreeenShot.png";
	
	#region Twitter
	private static string twitterConsumerKey = "YOUR_TWITTER_CONSUMER_KEY";
	private static string twitterConsumerSecret = "YOUR_TWITTER_CONSUMER_SECRET";
	#endregion
	
	public static void Start(){
		SocialFacebook.Start();
	}	
	
	public static void TwitterDialog(){		
	}
}
