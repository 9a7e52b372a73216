// Stand-in for the MoPub ads plug-in (MoPub, MoPubManager, MoPubAdPosition): prints what the player would see.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Where a banner sits on the screen.
/// </summary>
public enum MoPubAdPosition
{
	MPTopCenter
}

/// <summary>
/// Banner and interstitial calls. Ads load at once; a shown interstitial is closed at once.
/// </summary>
public static class MoPub
{
	static bool bannerVisible;
	static HashSet<string> loadedInterstitials = new HashSet<string>();

	/// <summary>
	/// Creates the banner and shows it.
	/// </summary>
	public static void createBanner(string adUnitId, MoPubAdPosition position)
	{
		bannerVisible = true;
		Debug.Log("Banner shown: " + adUnitId + " at " + position);
	}

	/// <summary>
	/// Shows or hides the banner; prints only when its visibility changes.
	/// </summary>
	public static void showBanner(bool shouldShow)
	{
		if (bannerVisible == shouldShow) {
			return;
		}
		bannerVisible = shouldShow;
		Debug.Log(shouldShow ? "Banner shown" : "Banner hidden");
	}

	/// <summary>
	/// Loads an interstitial and raises MoPubManager.onInterstitialLoadedEvent.
	/// </summary>
	public static void requestInterstitialAd(string adUnitId, string keywords)
	{
		loadedInterstitials.Add(adUnitId);
		MoPubManager.interstitialLoaded();
	}

	/// <summary>
	/// Shows a loaded interstitial, raising the shown and then the dismissed event.
	/// </summary>
	public static void showInterstitialAd(string adUnitId)
	{
		if (!loadedInterstitials.Remove(adUnitId)) {
			Debug.Log("Interstitial not loaded");
			return;
		}
		Debug.Log("Interstitial shown");
		MoPubManager.interstitialShown();
		MoPubManager.interstitialDismissed();
	}
}

/// <summary>
/// The MoPub callbacks.
/// </summary>
public static class MoPubManager
{
	public static event Action onInterstitialLoadedEvent;
	public static event Action onInterstitialFailedEvent;
	public static event Action onInterstitialShownEvent;
	public static event Action onInterstitialClickedEvent;
	public static event Action onInterstitialDismissedEvent;
	public static event Action onInterstitialExpiredEvent;

	internal static void interstitialLoaded()
	{
		if (onInterstitialLoadedEvent != null) {
			onInterstitialLoadedEvent();
		}
	}

	internal static void interstitialShown()
	{
		if (onInterstitialShownEvent != null) {
			onInterstitialShownEvent();
		}
	}

	internal static void interstitialDismissed()
	{
		if (onInterstitialDismissedEvent != null) {
			onInterstitialDismissedEvent();
		}
	}
}
