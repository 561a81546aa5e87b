// Stand-in for the Flurry analytics SDK (an analytics service, not rebuilt here): each event the
// game sends is printed instead of being uploaded.
public static class FlurryManager
{
	public static void logEvent(string eventName)
	{
		System.Console.WriteLine("Flurry event: " + eventName);
	}
}
