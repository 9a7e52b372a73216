/*
 * Runs the intro screen. Start loads the saved volumes into SettingsDataContainer, and Update maps
 * Escape to closing the settings panel, closing the exit prompt, or opening the prompt with the
 * banner shown. The remaining public methods quit the app, hide the banner, or open a store page
 * when a network route exists.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Assets.Source.DataControl.SettingsData;

public class IntroBackButtonScript : MonoBehaviour
{

	public GameObject settingPanel;
	public GameObject exitPopUp;

	void Start ()
	{
		MoPub.showBanner(false);
        // A missing key and the GetFloat fallback both give 0.1, so either branch starts unsaved
        // settings at that volume.
        if (!PlayerPrefs.HasKey ("soundEffectsVolume")) {
			SettingsDataContainer.instance.soundEffectsVolume = 0.1f;
		} else {
			SettingsDataContainer.instance.soundEffectsVolume = PlayerPrefs.GetFloat ("soundEffectsVolume", 0.1f);
		}

		if (!PlayerPrefs.HasKey ("musicVolume")) {
			SettingsDataContainer.instance.musicVolume = 0.1f;
		} else {
			SettingsDataContainer.instance.musicVolume = PlayerPrefs.GetFloat ("musicVolume", 0.1f);
		}
	}

	void Update ()
	{
		// The banner stays shown while the exit prompt is open.
		if (!exitPopUp.activeInHierarchy)
			MoPub.showBanner(false);
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(settingPanel.activeInHierarchy)
			{
				settingPanel.gameObject.SetActive(false);
			}
			else if (exitPopUp.activeInHierarchy)
			{
				exitPopUp.SetActive(false);
			}

			else
			{
				MoPub.showBanner(true);
				exitPopUp.gameObject.SetActive(true);
			}
		}
	}


	void QuitButton(string buttonClicked)
	{
		// Any answer other than the exact string Yes leaves the app running.
		if (buttonClicked == "Yes")
			Application.Quit();
	}

	public void Exit()
	{
		Application.Quit();
	}

	public void Cancel()
	{
		MoPub.showBanner(false);
	}

	public void ExitPromoLink()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			Application.OpenURL("market://details?id=com.ralnovan.highschooldt");
		}
		else
		{
			GameConstants.NoNetworkAvailable();
		}
	}
}
