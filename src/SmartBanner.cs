/*
 * Keeps a single banner-ad object that persists across scene loads. Awake keeps the first instance
 * and destroys any later copy. Start then asks MoPub for a top-center banner, using the phone ad
 * ID when DeviceCheckScript.isAndroidPhone returns true and the tablet ad ID otherwise.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SmartBanner : MonoBehaviour {
	//singleton instance
	public static SmartBanner ads;

    void Awake ()
	{
		if(ads==null)
		{
			DontDestroyOnLoad(gameObject);
			ads=this;
		}
		else if(ads!=this)
		{
			Destroy(gameObject);
		}
	}
		
	// Use this for initialization
	void Start () {
        if (DeviceCheckScript.isAndroidPhone())
        {
            MoPub.createBanner(GameConstants.MOPUB_BANNER_PHONE_ID, MoPubAdPosition.MPTopCenter);

        }
        else {
			MoPub.createBanner(GameConstants.MOPUB_BANNER_TABLET_ID, MoPubAdPosition.MPTopCenter);
        }
    }
	
	// Update is called once per frame
	void Update () {
	}

	void CreateBanner()
	{
	}
}
