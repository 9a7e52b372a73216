/*
 * Builds the race scene in a fixed order: the race master, the road containers, traffic spawning,
 * the player car, then the canvas with the controls and race UI, the following camera and the
 * services. The containers come before traffic because the spawn points, spawn zone and disable
 * trigger are placed inside them. The player car comes before the camera because the camera's
 * target is the car's transform. Positions along the road come from laneXs and the two distance
 * constants, relative to the containers. The game-over screen reuses MenuScene's leaderboard
 * builders and picks the board by the game type in effect when the scene is built.
 */
using UnityEngine;
using UnityEngine.Events;
using Assets.Source.Audio.Components;
using Assets.Source.Containers;
using Assets.Source.DataControl.GameData;
using Assets.Source.Game.Components;
using Assets.Source.Game.Race;
using Assets.Source.Game.Scenes;
using Assets.Source.Memory;
using Assets.Source.Native;
using Assets.Source.UI.Master;
using Assets.Source.UI.Screens;
using Assets.Source.Vehicles.Base;

namespace Scenes
{
    /// <summary>
    /// The race: the road's containers with the spawn points, spawn zone and disable trigger, the
    /// player's car, the controls, the dashboard with its pause and game-over panels, and the
    /// camera. The road runs along +z with four lanes across x, the middle at x = 0.
    /// </summary>
    public static class RaceScene
    {
        /// <summary>
        /// Lane centres across the road, in order: neighbours in the spawn point list are
        /// neighbouring lanes.
        /// </summary>
        private static readonly float[] laneXs = { -5.25f, -1.75f, 1.75f, 5.25f };

        /// <summary>
        /// Distance of the spawn points ahead of the player.
        /// </summary>
        private const float spawnDistance = 100f;

        /// <summary>
        /// Distance of the disable trigger behind the player.
        /// </summary>
        private const float triggerDistance = 20f;

        #region PublicMethods

        /// <summary>
        /// The InputMaster's controls panel is created on the canvas and then passed to
        /// buildRaceUi, so input and race UI refer to the same panel.
        /// </summary>
        public static void build()
        {
            SceneKit.add<RaceMaster>("RaceMaster", null);
            ContainerMaster containers = buildContainers();
            buildTraffic(containers);
            BasePlayerCar playerCar = buildPlayerCar();

            Transform canvas = SceneKit.panel("Canvas", null, true).transform;

            InputMaster inputMaster = SceneKit.add<InputMaster>("InputMaster", null);
            inputMaster.controlsPanel = SceneKit.panel("Controls", canvas, true).transform;

            buildRaceUi(canvas, inputMaster.controlsPanel.gameObject);

            SmoothFollow follow = SceneKit.add<SmoothFollow>("Camera", null);
            // The camera starts 5 above and 10 behind the origin, while the car starts at x =
            // 1.75; SmoothFollow's target and dampings are set by name through Host.SetField
            // rather than by plain assignment.
            follow.transform.position = new Vector3(0f, 5f, -10f);
            Host.SetField(follow, "target", playerCar.transform);
            Host.SetField(follow, "rotationDamping", 3f);
            Host.SetField(follow, "heightDamping", 2f);

            MemoryMaster memoryMaster = SceneKit.add<MemoryMaster>("MemoryMaster", null);
            // The FPS text sits directly on the canvas and starts empty.
            memoryMaster.fpsText = SceneKit.text("FPS", canvas, "");

            AudioPlayer audioPlayer = SceneKit.add<AudioPlayer>("AudioPlayer", null);
            audioPlayer.playerType = AudioPlayer.PLAYER_TYPE.RACE;
            audioPlayer.play = true;
            SceneKit.add<AudioObject>("AudioObject", null);
            SceneKit.add<InterstitialHandler>("InterstitialHandler", null);
            SceneKit.add<ScenesMaster>("ScenesMaster", null);
        }

        #endregion

        #region PrivateMethods

        private static ContainerMaster buildContainers()
        {
            // Four empty child nodes; this file fills only the triggers and spawn points, and
            // traffic and tiles get no children here.
            ContainerMaster containers = SceneKit.add<ContainerMaster>("Containers", null);
            containers.triggersContainer = SceneKit.node("Triggers", containers.transform).transform;
            containers.spawnPointsContainer = SceneKit.node("SpawnPoints", containers.transform).transform;
            containers.trafficContainer = SceneKit.node("Traffic", containers.transform).transform;
            containers.tilesContainer = SceneKit.node("Tiles", containers.transform).transform;
            return containers;
        }

        /// <summary>
        /// One spawn point a lane ahead of the player, the spawn zone around them, and the
        /// disable trigger behind the player.
        /// </summary>
        private static void buildTraffic(ContainerMaster containers)
        {
            TrafficMaster trafficMaster = SceneKit.add<TrafficMaster>("TrafficMaster", null);

            // The four lanes give four points, SpawnPoint1 at x = -5.25 through SpawnPoint4 at x =
            // 5.25, all at local z = 100, added to the list in lane order.
            for (int i = 0; i < laneXs.Length; i++)
            {
                Transform spawnPoint = SceneKit.node("SpawnPoint" + (i + 1), containers.spawnPointsContainer).transform;
                spawnPoint.localPosition = new Vector3(laneXs[i], 0f, spawnDistance);
                trafficMaster.spawnPoints.Add(spawnPoint);
            }

            // The zone shares the spawn points' parent and their z of 100, so it lies across them.
            SpawnZone spawnZone = SceneKit.add<SpawnZone>("SpawnZone", containers.spawnPointsContainer);
            spawnZone.transform.localPosition = new Vector3(0f, 0f, spawnDistance);
            // GetComponent needs a BoxCollider already on the SpawnZone object, or it returns null
            // and this line throws; the box is 16 across x, wider than the 10.5 between the outer
            // lane centres, 4 high and 20 along z.
            spawnZone.GetComponent<BoxCollider>().size = new Vector3(16f, 4f, 20f);
            trafficMaster.spawnZone = spawnZone;

            DisableTrigger trigger = SceneKit.add<DisableTrigger>("DisableTrigger", containers.triggersContainer);
            // The trigger sits at local z = -20 under the triggers container, 120 behind the spawn
            // points, though under a different parent.
            trigger.transform.localPosition = new Vector3(0f, 0f, -triggerDistance);
        }

        /// <summary>
        /// The car starts in the lane right of the middle; it dresses itself from the garage's
        /// choice when the race starts.
        /// </summary>
        private static BasePlayerCar buildPlayerCar()
        {
            GameObject car = SceneKit.node("PlayerCar", null);
            // laneXs[2] is 1.75; the collider is 2 wide, 1.5 high and 4.5 long, narrower than the
            // 3.5 between lane centres.
            car.transform.position = new Vector3(laneXs[2], 0f, 0f);
            car.AddComponent<MeshRenderer>();
            car.AddComponent<BoxCollider>().size = new Vector3(2f, 1.5f, 4.5f);

            BasePlayerCar playerCar = car.AddComponent<BasePlayerCar>();
            playerCar.wheelsAnchors = SceneKit.wheelsAnchors(car.transform, 0.9f, 1.4f);
            return playerCar;
        }

        private static void buildRaceUi(Transform canvas, GameObject controlsPanel)
        {
            UiRaceMaster ui = SceneKit.add<UiRaceMaster>("UiRaceMaster", null);
            // The UI gets the same controls panel that InputMaster holds.
            ui.controlsPanel = controlsPanel;

            GameObject dashboard = SceneKit.panel("Dashboard", canvas, true);
            ui.dashboardPanel = dashboard;
            // The dashboard texts start at their zero values, with the distance shown to two
            // decimals.
            ui.speedText = SceneKit.text("Speed", dashboard.transform, "0");
            ui.gear = SceneKit.text("Gear", dashboard.transform, "1");
            ui.distanceText = SceneKit.text("Distance", dashboard.transform, "0.00");
            ui.distanceScoreText = SceneKit.text("DistanceScore", dashboard.transform, "0");
            ui.highSpeedScoreText = SceneKit.text("HighSpeedScore", dashboard.transform, "0");
            ui.closeOvertakes = SceneKit.text("CloseOvertakes", dashboard.transform, "0");
            ui.overtakesScore = SceneKit.text("OvertakesScore", dashboard.transform, "0");
            ui.oppositeDirTime = SceneKit.text("OppositeDirTime", dashboard.transform, "0");
            ui.oppositeDirScore = SceneKit.text("OppositeDirScore", dashboard.transform, "0");
            // UiRaceMaster shows the mode's best score here.
            ui.totalScoreText = SceneKit.text("BestScore", dashboard.transform, "0.00");

            // The Pause button and the pause menu's Resume button are both bound to setPause.
            ui.pauseMenuButton = SceneKit.button("Pause", canvas, ui.setPause).gameObject;
            ui.pauseMenuPanel = buildPauseMenu(canvas, ui);
            ui.gameOverPanel = buildGameOver(canvas, ui);
        }

        /// <summary>
        /// The pause menu also shows the device information that setPause fills in.
        /// </summary>
        private static GameObject buildPauseMenu(Transform canvas, UiRaceMaster ui)
        {
            GameObject pauseMenu = SceneKit.panel("PauseMenu", canvas, false);
            Transform parent = pauseMenu.transform;

            SceneKit.button("Resume", parent, ui.setPause);
            // ScenesMaster.instance is read when a button is tapped, not when it is built.
            SceneKit.button("Menu", parent, () => ScenesMaster.instance.loadMenuScene("pausemenu"));
            SceneKit.button("Restart", parent, () => {
                // The restart event is logged before the race scene reloads; the Cities button
                // below likewise logs before opening the garage.
                ScenesMaster.instance.LogGAEventForRestart("pausescreen");
                ScenesMaster.instance.loadRaceScene();
            });
            SceneKit.button("Cities", parent, () => {
                ScenesMaster.instance.LogGAEventfForSelectCity("pausescreen");
                ScenesMaster.instance.loadGarageScene("city");
            });

            // The device-information texts start empty.
            ui.ProcessorCount = SceneKit.text("ProcessorCount", parent, "");
            ui.SystemMemory = SceneKit.text("SystemMemory", parent, "");
            ui.GraphicMemory = SceneKit.text("GraphicMemory", parent, "");
            ui.SupportShadows = SceneKit.text("SupportShadows", parent, "");
            ui.GraphicShaderLevel = SceneKit.text("GraphicShaderLevel", parent, "");
            ui.GraphicDeviceVersion = SceneKit.text("GraphicDeviceVersion", parent, "");
            ui.SupportRenderTexture = SceneKit.text("SupportRenderTexture", parent, "");
            ui.SupportComputeShaders = SceneKit.text("SupportComputeShaders", parent, "");
            ui.SupportInstancing = SceneKit.text("SupportInstancing", parent, "");

            return pauseMenu;
        }

        /// <summary>
        /// The leaderboard needs the network: offline, its button opens the no-network pop-up.
        /// </summary>
        private static GameObject buildGameOver(Transform canvas, UiRaceMaster ui)
        {
            GameObject gameOver = SceneKit.panel("GameOver", canvas, false);
            Transform parent = gameOver.transform;
            GameOverScreen screen = gameOver.AddComponent<GameOverScreen>();
            // The screen's gameOverPanel is its own GameObject.
            screen.gameOverPanel = gameOver;

            // The main-menu, garage and restart buttons are stored on GameOverScreen as well as
            // wired here; the garage button logs before loading.
            screen.mainMenuButton = SceneKit.button("MainMenu", parent, () => ScenesMaster.instance.loadMenuScene("endscreen"));
            screen.garageButton = SceneKit.button("GarageButton", parent, () => {
                ScenesMaster.instance.LogGAEventfForCars("endscreen");
                ScenesMaster.instance.loadGarageScene("garage");
            });
            screen.restartButton = SceneKit.button("RestartRace", parent, () => ScenesMaster.instance.loadRaceScene());

            // Each hidden panel holds a title, so `show` tells when it is open.
            ui.leaderboardPanel = SceneKit.panel("LeaderboardPanel", parent, false);
            // The game type is read once, when the scene is built, so the board matches the mode
            // in effect then; only that board is added to the leaderboard panel, and its load
            // method is bound now but runs on tap.
            SceneKit.text("LeaderboardTitle", ui.leaderboardPanel.transform, "Leaderboard");
            // The Play Games board of the race's mode, as the menu builds it.
            UnityAction loadLeaderboard = GameDataContainer.instance.gameType == GameDataContainer.GAME_TYPE.TWO_WAYS
                ? (UnityAction)MenuScene.twoWayBoard(ui.leaderboardPanel).TwoWayButton
                : MenuScene.oneWayBoard(ui.leaderboardPanel).OneWayButton;
            // The feedback panel and the no-network pop-up are hidden children of the game-over
            // panel, each with a fixed title text.
            ui.feedbackPanel = SceneKit.panel("FeedbackPanel", parent, false);
            SceneKit.text("FeedbackTitle", ui.feedbackPanel.transform, "Feedback");
            ui.noNetworkPopup = SceneKit.panel("NoNetworkPopUp", parent, false);
            SceneKit.text("NoNetworkMessage", ui.noNetworkPopup.transform, "No network available");

            SceneKit.button("Leaderboard", parent, () => {
                // Reachability is checked on every tap, so a connection lost after the scene
                // loaded still leads to the pop-up; with a connection, the panel is shown before
                // the board's load runs.
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    ui.noNetworkPopup.SetActive(true);
                }
                else
                {
                    ui.leaderboardPanel.SetActive(true);
                    loadLeaderboard();
                }
            });
            // The feedback button only shows its panel; nothing in this file hides it again.
            SceneKit.button("Feedback", parent, () => ui.feedbackPanel.SetActive(true));

            return gameOver;
        }

        #endregion
    }
}
