// Stand-in for the Google Analytics helper: prints each session start and event.
using UnityEngine;

public static class GAHelper
{
	public static void StartSession()
	{
		Debug.Log("Analytics: session started");
	}

	public static void LogEvent(string category, string action)
	{
		Debug.Log("Analytics: " + category + " / " + action);
	}

	public static void LogEvent(string category, string action, string label, long value)
	{
		Debug.Log("Analytics: " + category + " / " + action + " / " + label + " / " + value);
	}
}
