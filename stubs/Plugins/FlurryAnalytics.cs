// Stand-in for the Flurry analytics plug-in: prints the session start.
using UnityEngine;

public static class FlurryAnalytics
{
	public static void startSession(string apiKey, bool enableCrashReporting)
	{
		Debug.Log("Analytics: Flurry session started");
	}
}
