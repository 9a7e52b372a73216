/*
 * Drives the race HUD. While the race runs, it copies speed, gear, distance and score values from
 * the race singleton and the player car into text fields every tenth tick. It shows the game-over
 * panel once the race is no longer on, and routes the Escape key. The player car arrives through a
 * static event subscribed on enable, so the dashboard stays blank until that event fires. Pausing,
 * from the button or when the app goes to background, freezes time, swaps the pause menu and its
 * button, and mutes sound effects.
 */
using Assets.Source.DataControl;
using Assets.Source.DataControl.CarsData;
using Assets.Source.DataControl.CarsData.Components;
using Assets.Source.DataControl.GameData;
using Assets.Source.DataControl.Profile;
using Assets.Source.DataControl.SettingsData;
using Assets.Source.DataControl.UI;
using Assets.Source.DataControl.VehiclesData;
using Assets.Source.Game.Race;
using Assets.Source.UI.Base;
using Assets.Source.UI.Components;
using Assets.Source.Utilities;
using Assets.Source.Vehicles.Base;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Assets.Source.UI.Master
{
    public class UiRaceMaster : MonoBehaviour, IMessaging
    {
        #region Inspector vars

        [Header("Dashboard UI components")]
        public Text totalScoreText;
        public Text speedText;
        public Text highSpeedScoreText;
        public Text distanceText;
        public Text distanceScoreText;
        public Text closeOvertakes;
        public Text overtakesScore;
        public Text oppositeDirScore;
        public Text oppositeDirTime;
        public Text scoreText;
        public Text gear;

        [Header("Pause menu elements")]
        public GameObject pauseMenuPanel;
        public GameObject pauseMenuButton;

        //Game over UI components
        [Header("Game over UI components")]
        public GameObject gameOverPanel;
        public GameObject leaderboardPanel;
        public GameObject feedbackPanel;

        //Other race UI panels
        [Header("Other race UI panels")]
        public GameObject controlsPanel;
        public GameObject dashboardPanel;

        //Other references
        [Header("Other references")]
        public BasePlayerCar playerCar;

        #endregion Inspector vars

        #region Private vars

        /// <summary>
        /// Frame countdown between dashboard refreshes; it starts at 10 and is reset to 10 after
        /// each refresh.
        /// </summary>
        private int _counter = 10;
        private bool _isGameOverScreenSpawned;
        /// <summary>
        /// Pause toggle state shared by setPause and OnApplicationPause; setPause flips it, so both
        /// places must keep it in step with Time.timeScale.
        /// </summary>
        private bool _isPaused = false;
        public GameObject noNetworkPopup;
        /// <summary>
        /// These texts receive hardware details from SystemInfo each time setPause runs.
        /// </summary>
        public Text ProcessorCount;
        public Text SystemMemory;
        public Text GraphicMemory;
        public Text SupportShadows;
        public Text GraphicShaderLevel;
        public Text GraphicDeviceVersion;
        public Text SupportRenderTexture;
        public Text SupportComputeShaders;
        public Text SupportInstancing;

        #endregion Private vars

        #region Unity methods

        /// <summary>
        /// Subscribing here and removing the handler in OnDisable keeps the static event from
        /// holding this instance while it is disabled.
        /// </summary>
        public void OnEnable()
        {
            subscribe();
        }

        public void OnDisable()
        {
            unsubscribe();
        }

        public void Update()
        {
            //Optimizing...
            if (RaceMaster.instance.IsGameOn)
                _counter--;

            // The counter only drops while the race is on, so after the race ends the dashboard
            // keeps its last values; ten frames of play take it from 10 to 0 and trigger one
            // refresh.
            if (_counter <= 0)
            {
                updateDashboardUi();
                _counter = 10;
            }

            // Checked every frame, not only on refresh ticks, so the game-over panel appears as
            // soon as the race stops.
            updateGameOverScreen();

            // Escape toggles pause during the race; afterwards it closes the top game-over overlay
            // in order (leaderboard, then feedback, then the no-network popup) and only leaves for
            // the garage when none of them is open.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                if (RaceMaster.instance.IsGameOn)
                    setPause();

                else
                {
                    if (gameOverPanel.activeInHierarchy && leaderboardPanel.activeInHierarchy)
                    {
                        MoPub.showBanner(true);
                        leaderboardPanel.SetActive(false);
                    } 
                    else if (gameOverPanel.activeInHierarchy && feedbackPanel.activeInHierarchy)
                    {
                        MoPub.showBanner(true);
                        feedbackPanel.SetActive(false);
                    }

                    else if (gameOverPanel.activeInHierarchy)
                    {
                        if (noNetworkPopup.activeInHierarchy)
                        {
                            noNetworkPopup.gameObject.SetActive(false);
                        }
                        else
                        {
                            // Hides the banner and records the garage type in the shared data
                            // container before loading the loading scene by name.
                            MoPub.showBanner(false);
                            GameDataContainer.instance.garageType = GameDataContainer.GARAGE_TYPE.GARAGE;
                            SceneManager.LoadScene("loadingGarage");
                        }
                    }
                }
            }
        }

        #endregion Unity methods

        #region Instance methods

        /// <summary>
        /// Writes a field only when its text differs from the current value's string, and returns
        /// at once while no player car has been received.
        /// </summary>
        private void updateDashboardUi()
        {
            if (playerCar == null)
                return;

            // Speed is shown as the raw speed divided by 6.5 and rounded, e.g. 130 becomes 20.
            if (speedText.text != playerCar.carDashboard.actualRealSpeed.ToString())
                speedText.text = Mathf.RoundToInt(playerCar.carDashboard.actualRealSpeed/6.5f).ToString();
            if (gear.text != playerCar.CurrentRealGear.ToString())
                gear.text = playerCar.CurrentRealGear.ToString();

            // Distance is shown with two decimals, e.g. 3.14159 becomes 3.14.
            if (distanceText.text != RaceMaster.instance.DistanceTraveled.ToString())
                distanceText.text = RaceMaster.instance.DistanceTraveled.ToString("0.00");

            if (closeOvertakes.text != RaceMaster.instance.CloseOvertakes.ToString())
                closeOvertakes.text = RaceMaster.instance.CloseOvertakes.ToString();

            if (overtakesScore.text != RaceMaster.instance.OvertakesScore.ToString())
                overtakesScore.text = RaceMaster.instance.OvertakesScore.ToString();

            if (distanceScoreText.text != RaceMaster.instance.DistanceScore.ToString())
                distanceScoreText.text = RaceMaster.instance.DistanceScore.ToString();

            // The total score field shows the stored best score for the current game type, read
            // from player prefs with 0 as the default; other game types leave the text unchanged.
            if (totalScoreText.text != RaceMaster.instance.TotalScore.ToString())
            {
                if(GameDataContainer.instance.gameType == GameDataContainer.GAME_TYPE.ONE_WAY)
                {
                    totalScoreText.text = PlayerPrefs.GetFloat("highscoreoneway", 0f).ToString("0.00");
                }
                else if (GameDataContainer.instance.gameType == GameDataContainer.GAME_TYPE.TWO_WAYS)
                {
                    totalScoreText.text = PlayerPrefs.GetFloat("highscoretwoway", 0f).ToString("0.00");
                }

            }

            if (highSpeedScoreText.text != RaceMaster.instance.HighSpeedScore.ToString())
                highSpeedScoreText.text = RaceMaster.instance.HighSpeedScore.ToString();

            if (oppositeDirScore.text != RaceMaster.instance.OppositeDirScore.ToString())
                oppositeDirScore.text = RaceMaster.instance.OppositeDirScore.ToString();

            if (oppositeDirTime.text != RaceMaster.instance.OppositeDirTime.ToString())
                oppositeDirTime.text = RaceMaster.instance.OppositeDirTime.ToString();
        }

        /// <summary>
        /// Called every frame: whenever the race singleton reports the game off, the game-over
        /// panel is activated if it is not already.
        /// </summary>
        private void updateGameOverScreen()
        {
            _isGameOverScreenSpawned = RaceMaster.instance.IsGameOn;

            if (!_isGameOverScreenSpawned)
            {
                showGameOverScreen();

                _isGameOverScreenSpawned = true;
            }
        }

        private void showGameOverScreen()
        {
            if (!gameOverPanel.activeSelf)
                gameOverPanel.SetActive(true);
        }

        /// <summary>
        /// Flips pause on each call, so one method serves the pause and resume buttons and Escape.
        /// A time scale of 0 stops time-scaled updates while paused. Sound effects volume is set to
        /// 0 while paused and restored on resume from the saved setting, which defaults to 0 if
        /// none was saved.
        /// </summary>
        public void setPause()
        {
            _isPaused = !_isPaused;
            Time.timeScale = (_isPaused == true) ? 0 : 1;
            pauseMenuPanel.SetActive(_isPaused);
            pauseMenuButton.SetActive(!_isPaused);

            // Reports an interstitial event on every toggle.
            InterstitialHandler.InterstitialEventOccrred();

            //Mute sound effects in pause
            if (_isPaused)
                SettingsDataContainer.instance.soundEffectsVolume = 0f;

            else if (!_isPaused)
                SettingsDataContainer.instance.soundEffectsVolume = PlayerPrefs.GetFloat("soundEffectsVolume", 0f);

            // Logs which tap happened, judged from the time scale just set: 0 means pause, 1 means
            // continue.
            if(Time.timeScale == 0)
            {
                GAHelper.LogEvent("Pause Button", "Tap");
            }
            else if (Time.timeScale == 1)
            {
                GAHelper.LogEvent("Continue", "Tap");
            }
            // Hardware details are refreshed into the text fields on every toggle.
            ProcessorCount.text = SystemInfo.processorCount.ToString();
            SystemMemory.text = SystemInfo.systemMemorySize.ToString();
            GraphicMemory.text = SystemInfo.graphicsMemorySize.ToString();
            SupportShadows.text = SystemInfo.supportsShadows.ToString();
            GraphicShaderLevel.text = SystemInfo.graphicsShaderLevel.ToString();
            GraphicDeviceVersion.text = SystemInfo.graphicsDeviceVersion.ToString();
            SupportRenderTexture.text = SystemInfo.supportsRenderTextures.ToString();
            SupportComputeShaders.text = SystemInfo.supportsComputeShaders.ToString();
            SupportInstancing.text = SystemInfo.supportsInstancing.ToString();
        }

        /// <summary>
        /// Unity calls this when the app goes to background or returns. Going out forces the paused
        /// state and menu. Coming back restores time only if the race is not on, so a running race
        /// stays paused until Resume is tapped.
        /// </summary>
        private void OnApplicationPause(bool pauseStatus)
        {
            if (pauseStatus)
            {
                // Paused as by setPause, so the next Resume tap resumes.
                _isPaused = true;
                SettingsDataContainer.instance.soundEffectsVolume = 0f;

                Debug.Log("Game Pausd " + pauseStatus);
                pauseMenuPanel.SetActive(pauseStatus);
                pauseMenuButton.SetActive(!pauseStatus);
                Time.timeScale = 0;
            }
            else if (!RaceMaster.instance.IsGameOn)
            {
                Time.timeScale = 1;
            }
        }

        #endregion Instance methods

        #region Observer pattern implementation

        /// <summary>
        /// Handler for the player-car event; the argument is cast straight to the player car type.
        /// </summary>
        private void receivePlayerRef(object player)
        {
            playerCar = (BasePlayerCar)player;
        }

        public void subscribe()
        {
            BasePlayerCar.onPlayerRef += receivePlayerRef;
        }

        public void unsubscribe()
        {
            BasePlayerCar.onPlayerRef -= receivePlayerRef;
        }

        #endregion Observer pattern implementation
    }
}
