using UnityEngine;

/// <summary>
/// Defines the interstital handler class.
/// </summary>
public class InterstitialHandler : MonoBehaviour {

    /// <summary>
    /// Defines the time count for the interstitial.
    /// </summary>
    public static float interstitialTimeCount = 0.0f;

    /// <summary>
    /// Called when the first frame is active.
    /// </summary>
    void Start () {
        // The loaded flag is static in GameConstants, so a request is skipped if an ad is already
        // loaded.
        if (GameConstants.isInterstitalLoaded == false) {
            Debug.Log("requestInterstitialAd");
            // Phones and tablets use separate ad unit IDs. Every request and show call picks
            // between them the same way.
            if (DeviceCheckScript.isAndroidPhone ()) {
                MoPub.requestInterstitialAd (GameConstants.MOPUB_INTERSTIT_PHONE_ID, string.Empty);
            } else {

                MoPub.requestInterstitialAd (GameConstants.MOPUB_INTERSTIT_TABLET_ID, string.Empty);
            }
		}
	}
	
    /// <summary>
    /// Called when the object registers certain events.
    /// </summary>
	void OnEnable()
	{
		// Each subscription here has a matching removal in OnDisable, so a disabled or destroyed
		// handler gets no MoPub callbacks.
		MoPubManager.onInterstitialLoadedEvent += onInterstitialLoadedEvent;
		MoPubManager.onInterstitialFailedEvent += onInterstitialFailedEvent;
		MoPubManager.onInterstitialShownEvent += onInterstitialShownEvent;
		MoPubManager.onInterstitialClickedEvent += onInterstitialClickedEvent;
		MoPubManager.onInterstitialDismissedEvent += onInterstitialDismissedEvent;
        MoPubManager.onInterstitialExpiredEvent += onInterstitialExpiredEvent;
        
    }

    /// <summary>
    /// Called when the object unregisters certain events.
    /// </summary>
    void OnDisable()
	{
		MoPubManager.onInterstitialLoadedEvent -= onInterstitialLoadedEvent;
		MoPubManager.onInterstitialFailedEvent -= onInterstitialFailedEvent;
		MoPubManager.onInterstitialShownEvent -= onInterstitialShownEvent;
		MoPubManager.onInterstitialClickedEvent -= onInterstitialClickedEvent;
		MoPubManager.onInterstitialDismissedEvent -= onInterstitialDismissedEvent;
        MoPubManager.onInterstitialExpiredEvent -= onInterstitialExpiredEvent;
    }

    /// <summary>
    /// Called when the interstitial event is loaded.
    /// </summary>
    void onInterstitialLoadedEvent()
	{
		GameConstants.isInterstitalLoaded = true;
		
		Debug.Log("onInterstitialLoadedEvent");
	}

    /// <summary>
    /// Called when the interstitial event fails.
    /// </summary>
    void onInterstitialFailedEvent()
	{

        // A failed load at once requests a new ad and restarts the interval timer.
        GameConstants.isInterstitalLoaded = false;

		Debug.Log("onInterstitialFailedEvent");
        interstitialTimeCount = 0.0f;
        
            if (DeviceCheckScript.isAndroidPhone()) {
                MoPub.requestInterstitialAd(GameConstants.MOPUB_INTERSTIT_PHONE_ID, string.Empty);
            } else {

                MoPub.requestInterstitialAd(GameConstants.MOPUB_INTERSTIT_TABLET_ID, string.Empty);
            }
		
	}

    /// <summary>
    /// Called when the interstitial is shown.
    /// </summary>
    void onInterstitialShownEvent()
	{
        // A shown ad can't be shown again, so the flag is cleared and the interval is counted from
        // now.
        GameConstants.isInterstitalLoaded = false;
        interstitialTimeCount = 0.0f;
        Debug.Log ("onInterstitialShownEvent");
	}

    /// <summary>
    /// Called when the interstitial is clicked.
    /// </summary>
    void onInterstitialClickedEvent()
	{
		Debug.Log("onInterstitialClickedEvent");
	}

    /// <summary>
    /// Called when the interstitial is dismissed.
    /// </summary>
    void onInterstitialDismissedEvent()
	{
        // Once dismissed, the next ad is requested at once, so one is ready when the interval next
        // passes.
        GameConstants.isInterstitalLoaded = false;

		Debug.Log("onInterstitialDismissedEvent");
        interstitialTimeCount = 0.0f;
            if (DeviceCheckScript.isAndroidPhone()) {
                MoPub.requestInterstitialAd(GameConstants.MOPUB_INTERSTIT_PHONE_ID, string.Empty);
            } else {
                
                MoPub.requestInterstitialAd(GameConstants.MOPUB_INTERSTIT_TABLET_ID, string.Empty);
            }
    }

    /// <summary>
    /// Called when the interstitial expires.
    /// </summary>
    void onInterstitialExpiredEvent() {
        Debug.Log("onInterstitialExpiredEvent");

        // An expired ad is dropped and a fresh one requested, the same as after a failure.
        interstitialTimeCount = 0;
        GameConstants.isInterstitalLoaded = false;

        if (DeviceCheckScript.isAndroidPhone()) {
            MoPub.requestInterstitialAd(GameConstants.MOPUB_INTERSTIT_PHONE_ID, string.Empty);
        } else {
            MoPub.requestInterstitialAd(GameConstants.MOPUB_INTERSTIT_TABLET_ID, string.Empty);
        }
    }

    /// <summary>
    /// Called every physics tick.
    /// </summary>
    public void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so this counts scaled game
        // time, and the count stops while timeScale is 0.
        interstitialTimeCount += Time.deltaTime;
    }
    
    /// <summary>
    /// Occurs when an interstitial event happens.
    /// </summary>
    public static void InterstitialEventOccrred() {

        Debug.Log("interstitialTimeCount" + interstitialTimeCount);
        Debug.Log("InterstitalTimer" + GameConstants.InterstitalTimer);

        // The counter goes up on every call, whether or not an ad is shown.
        YoyoImageCache.yoyoCounter++;
        // An ad is shown only once the interval has passed and an ad has loaded. With an
        // InterstitalTimer of 60, that means at least 60 s of counted time since the last reset.
        if (interstitialTimeCount >= GameConstants.InterstitalTimer && GameConstants.isInterstitalLoaded) {
            interstitialTimeCount = 0.0f;

            // The flag is cleared before the show call, so Start will request another ad.
            GameConstants.isInterstitalLoaded = false;

            if (DeviceCheckScript.isAndroidPhone()) {
                MoPub.showInterstitialAd(GameConstants.MOPUB_INTERSTIT_PHONE_ID);
            } else {
                MoPub.showInterstitialAd(GameConstants.MOPUB_INTERSTIT_TABLET_ID);
            }
        }

       
    }
    
    /// <summary>
    /// Called every frame.
    /// </summary>
    void Update() {
        
    }

}
