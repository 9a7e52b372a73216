// Stand-in for the game-services sign-in helper: the local player signs in at once.
using System;
using UnityEngine;

public static class GameServicesHelper
{
	static bool signedIn;

	/// <summary>
	/// Signs the local player in, then calls back with the result.
	/// </summary>
	public static void SignIn(bool showUi, bool silent, Action<bool> callback)
	{
		signedIn = true;
		Debug.Log("Signed in");
		if (callback != null) {
			callback(true);
		}
	}

	public static bool isAuthenticated()
	{
		return signedIn;
	}

	public static void showAchievements()
	{
		Debug.Log("Achievements shown");
	}

	public static void UnlockAchievements(string achievementId)
	{
		Debug.Log("Achievement unlocked: " + achievementId);
	}
}
