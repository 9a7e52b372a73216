/*
 * Switches between the race, garage and menu loading scenes and sends tap events through GAHelper.
 * Each load hides the MoPub banner and sets Time.timeScale back to 1 before loading. While the
 * component is enabled, UiMaster.onStartGame also starts the race load. The Log methods send
 * analytics only for specific source strings and do nothing for any other.
 */
using Assets.Source.UI.Master;

namespace Assets.Source.Game.Scenes
{
    using Assets.Source.DataControl.GameData;
    using Assets.Source.DataControl.SettingsData;
    using Assets.Source.Game.Race;
    using Assets.Source.Utilities;

    using UnityEngine;
    using UnityEngine.SceneManagement;

    public class ScenesMaster : MonoBehaviour, IMessaging, ISingleton
    {
        public static ScenesMaster instance;

        #region Singleton

        public void Awake()
        {
            this.singleton();
        }

        #endregion

        #region MonoMethods

        public void OnEnable()
        {
            this.subscribe();
        }

        public void OnDisable()
        {
            this.unsubscribe();
        }

        #endregion

        #region PublicMethods

        /// <summary>
        /// Loads asynchronously, then records the tap and copies the saved sound effects volume (0
        /// when none is saved) into SettingsDataContainer. It then adds one to the play count.
        /// Example: on a first run GamePlay is created as 0 and then stored as 1.
        /// </summary>
        public void loadRaceScene()
        {
            MoPub.showBanner(false);
            Time.timeScale = 1;
            SceneManager.LoadSceneAsync("loadingRace");
            GAHelper.LogEvent("Start Screen", "Tap");

            if (!PlayerPrefs.HasKey("GamePlay"))
            {
                PlayerPrefs.SetInt("GamePlay", 0);
            }

            SettingsDataContainer.instance.soundEffectsVolume = PlayerPrefs.GetFloat("soundEffectsVolume", 0);

            PlayerPrefs.SetInt("GamePlay", PlayerPrefs.GetInt("GamePlay") + 1);
        }

        public void loadGarageScene(string whatToLoad)
        {
            MoPub.showBanner(false);

            Time.timeScale = 1;

            SettingsDataContainer.instance.soundEffectsVolume = PlayerPrefs.GetFloat("soundEffectsVolume", 0);

            // Only "city" and "garage" change garageType; any other value keeps the previous
            // choice for the synchronous load that follows.
            if (whatToLoad == "city")
            {
                GameDataContainer.instance.garageType = GameDataContainer.GARAGE_TYPE.CITY;
            }
            else if(whatToLoad == "garage")
            {
                GameDataContainer.instance.garageType = GameDataContainer.GARAGE_TYPE.GARAGE;
            }

            SceneManager.LoadScene("loadingGarage");
        }

        public void loadMenuScene(string source)
        {
            // The sources accepted here are "endscreen" and "pausemenu", while the other Log
            // methods in this class match "pausescreen".
            if(source == "endscreen")
            {
                GAHelper.LogEvent("Settings - End Screen", "Tap");
            }

            if (source == "pausemenu")
            {
                GAHelper.LogEvent("Settings - Pause Screen", "Tap");
            }


            MoPub.showBanner(false);

            Time.timeScale = 1;
            SceneManager.LoadScene("loadingMenu");
        }

        public void LogGAEventfForSelectCity(string source)
        {
            if (source == "endscreen")
            {
                GAHelper.LogEvent("Cities - End Screen", "Tap");
            }

            if (source == "pausescreen")
            {
                GAHelper.LogEvent("Cities - Pause Screen", "Tap");
            }
        }

        public void LogGAEventfForCars(string source)
        {
            if (source == "pausescreen")
            {
                GAHelper.LogEvent("Open Garage - Pause Screen", "Tap");
            }

            if(source == "endscreen")
            {
                GAHelper.LogEvent("Open Garage - End Screen", "Tap");
            }
        }

        /// <summary>
        /// Only "pausescreen" logs a restart event; no other source is logged.
        /// </summary>
        public void LogGAEventForRestart(string source)
        {
            if (source == "pausescreen")
            {
                GAHelper.LogEvent("Restart - Pause Screen", "Tap");
            }
        }

        public void quitGame()
        {
            Application.Quit();
        }

        #endregion

        #region ISingleton

        public void singleton()
        {
            // A later copy destroys its GameObject immediately, leaving the first one as instance.
            if (instance != null)
            {
                DestroyImmediate(this.gameObject);
            }
            else
            {
                instance = this;
            }
        }

        #endregion

        #region IMessaging

        public void subscribe()
        {
            UiMaster.onStartGame += this.loadRaceScene;
        }

        public void unsubscribe()
        {
            UiMaster.onStartGame -= this.loadRaceScene;
        }

        #endregion
    }
}
