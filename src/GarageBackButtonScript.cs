/*
 * Maps the Escape key to a step back through the garage screens and keeps the MoPub banner hidden
 * every frame. The first active panel in the checked order decides the step.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class GarageBackButtonScript : MonoBehaviour
{

	public GameObject locationPanel;
	public GameObject gameTypePanel;
	public GameObject garagePanel;
	public GameObject addCashPanel;

	void Start ()
	{
		MoPub.showBanner(false);
	}

	void Update ()
	{
		MoPub.showBanner(false);
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			
			if(locationPanel.activeInHierarchy)
			{
				SceneManager.LoadScene("loadingMenu");
			}


			else if(gameTypePanel.activeInHierarchy)
			{
				gameTypePanel.gameObject.SetActive(false);
				locationPanel.gameObject.SetActive(true);
			}

			else if(garagePanel.activeInHierarchy)
			{

				if (addCashPanel.activeInHierarchy)
				{
					addCashPanel.gameObject.SetActive(false);
				}
				else if (GameObject.Find("PopUpAddCashPanel") == null)
				{
					garagePanel.gameObject.SetActive(false);
					gameTypePanel.gameObject.SetActive(true);
				}
			}
		}
	}

}
