/*
 * Builds the main-menu scene: the scene services, one canvas, and buttons whose lambdas call into
 * components added beside them. Each private builder creates a panel, adds its component, gives it
 * the child texts and images it writes to, and then binds buttons to that component's methods. The
 * back-button script comes last because it needs the settings panel and the exit pop-up, and the
 * pop-up's buttons in turn need the script. oneWayBoard and twoWayBoard are internal so that
 * RaceScene can build the same boards on its game-over screen.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Source.Audio.Components;
using Assets.Source.Game.Scenes;
using Assets.Source.UI;

namespace Scenes
{
    /// <summary>
    /// The main menu: play, settings, the exit pop-up, cross-promotion and the leaderboards.
    /// </summary>
    public static class MenuScene
    {
        /// <summary>
        /// Rows on each Play Games leaderboard panel.
        /// </summary>
        private const int leaderboardRows = 5;

        /// <summary>
        /// Rows on the city leaderboard; ServerLeaderboard fills exactly seven.
        /// </summary>
        private const int cityRows = 7;

        #region PublicMethods

        /// <summary>
        /// The AudioPlayer gets the same menu-and-garage player type as in the garage scene.
        /// </summary>
        public static void build()
        {
            SceneKit.add<ScenesMaster>("ScenesMaster", null);
            AudioPlayer audioPlayer = SceneKit.add<AudioPlayer>("AudioPlayer", null);
            audioPlayer.playerType = AudioPlayer.PLAYER_TYPE.MENU_GARAGE;
            audioPlayer.play = true;
            SceneKit.add<AudioObject>("AudioObject", null);
            SceneKit.add<InterstitialHandler>("InterstitialHandler", null);
            SceneKit.add<AchievementsManager>("AchievementsManager", null);

            // Every menu panel and button hangs off this canvas; the services above have no
            // parent.
            Transform canvas = SceneKit.panel("Canvas", null, true).transform;

            // PlayButton runs before the garage is loaded; "city" is the same string the race
            // scene's Cities button passes to loadGarageScene.
            SceneKit.button("Play", canvas, () => {
                InitializationScript.insScript.PlayButton();
                ScenesMaster.instance.loadGarageScene("city");
            });

            // The panel is created before its button so the lambda can capture it;
            // LogGAForSettings runs after the panel is shown.
            GameObject settingPanel = buildSettings(canvas);
            SceneKit.button("SettingsButton", canvas, () => {
                settingPanel.SetActive(true);
                InitializationScript.insScript.LogGAForSettings();
            });

            buildAlsoPlay(canvas);
            buildLeaderboards(canvas);

            // The script exists before the pop-up is built so the pop-up's buttons can bind its
            // methods; the finished pop-up is then handed back to it.
            IntroBackButtonScript introBackButton = SceneKit.add<IntroBackButtonScript>("IntroBackButton", null);
            introBackButton.settingPanel = settingPanel;
            introBackButton.exitPopUp = buildExitPopUp(canvas, introBackButton);
        }

        /// <summary>
        /// A Play Games board on its panel: rank, name and score rows and the local best.
        /// </summary>
        internal static GPGLeaderboardOneWay oneWayBoard(GameObject panel)
        {
            GPGLeaderboardOneWay board = panel.AddComponent<GPGLeaderboardOneWay>();
            // The out arguments write the three row columns and the player score straight into the
            // board's fields, such as OneWayRank1 to OneWayRank5 and OneWayPlayerScore.
            columns("OneWay", panel.transform, out board.playerRank, out board.playerName, out board.score, out board.playerScore);
            return board;
        }

        internal static GPGLeaderboardTwoWay twoWayBoard(GameObject panel)
        {
            GPGLeaderboardTwoWay board = panel.AddComponent<GPGLeaderboardTwoWay>();
            // The layout is the same but with the TwoWay prefix, so both boards can share one
            // scene with distinct text names.
            columns("TwoWay", panel.transform, out board.playerRank, out board.playerName, out board.score, out board.playerScore);
            return board;
        }

        #endregion

        #region PrivateMethods

        /// <summary>
        /// Built active: SettingsPanel hides itself in its Start.
        /// </summary>
        private static GameObject buildSettings(Transform canvas)
        {
            GameObject panel = SceneKit.panel("Settings", canvas, true);
            SettingsPanel settings = panel.AddComponent<SettingsPanel>();

            // Music and sound each get a level image plus a rise and a lower button, bound
            // directly to the SettingsPanel methods.
            settings.musicLevelFillImage = SceneKit.image("MusicLevel", panel.transform);
            SceneKit.button("MusicUp", panel.transform, settings.MusicRise);
            SceneKit.button("MusicDown", panel.transform, settings.MusicLower);

            settings.soundLevelFillImage = SceneKit.image("SoundLevel", panel.transform);
            SceneKit.button("SoundUp", panel.transform, settings.SoundFxRise);
            SceneKit.button("SoundDown", panel.transform, settings.SoundFxLower);

            Button quality = SceneKit.button("Quality", panel.transform, settings.switchQuality);
            // The quality and controls labels are children of their own buttons and start empty.
            settings.qualityButtonText = SceneKit.text("QualityText", quality.transform, "");

            Button controls = SceneKit.button("Controls", panel.transform, settings.switchControl);
            settings.controlsButtonText = SceneKit.text("ControlsText", controls.transform, "");

            return panel;
        }

        private static GameObject buildExitPopUp(Transform canvas, IntroBackButtonScript introBackButton)
        {
            // Built hidden; no button in this file shows it, and the panel is handed to the
            // back-button script.
            GameObject exitPopUp = SceneKit.panel("ExitPopUp", canvas, false);

            SceneKit.button("Exit", exitPopUp.transform, introBackButton.Exit);
            // Cancel hides the pop-up here before the script's own Cancel runs.
            SceneKit.button("Cancel", exitPopUp.transform, () => {
                exitPopUp.SetActive(false);
                introBackButton.Cancel();
            });
            SceneKit.button("PromoLink", exitPopUp.transform, introBackButton.ExitPromoLink);

            return exitPopUp;
        }

        private static void buildAlsoPlay(Transform canvas)
        {
            GameObject panel = SceneKit.panel("AlsoPlay", canvas, true);
            AlsoPlay alsoPlay = panel.AddComponent<AlsoPlay>();

            // The four promo images and the four promo buttons pair by number.
            alsoPlay.promo_1 = SceneKit.rawImage("Promo1", panel.transform);
            alsoPlay.promo_2 = SceneKit.rawImage("Promo2", panel.transform);
            alsoPlay.promo_3 = SceneKit.rawImage("Promo3", panel.transform);
            alsoPlay.promo_4 = SceneKit.rawImage("Promo4", panel.transform);

            SceneKit.button("PromoButton1", panel.transform, alsoPlay.Promo_Button_1);
            SceneKit.button("PromoButton2", panel.transform, alsoPlay.Promo_Button_2);
            SceneKit.button("PromoButton3", panel.transform, alsoPlay.Promo_Button_3);
            SceneKit.button("PromoButton4", panel.transform, alsoPlay.Promo_Button_4);
        }

        /// <summary>
        /// Both Play Games boards listen to the same static score events, so only the board last
        /// asked for is active.
        /// </summary>
        private static void buildLeaderboards(Transform canvas)
        {
            // Both boards start hidden; each panel is created first, and oneWayBoard or
            // twoWayBoard then adds the board component and its rows.
            GameObject oneWayPanel = SceneKit.panel("OneWayLeaderboard", canvas, false);
            GPGLeaderboardOneWay oneWay = oneWayBoard(oneWayPanel);

            GameObject twoWayPanel = SceneKit.panel("TwoWayLeaderboard", canvas, false);
            GPGLeaderboardTwoWay twoWay = twoWayBoard(twoWayPanel);

            // Hiding comes before showing and the load call comes last, so the load always runs on
            // a board that is already active.
            SceneKit.button("OneWayBoard", canvas, () => {
                twoWayPanel.SetActive(false);
                oneWayPanel.SetActive(true);
                oneWay.OneWayButton();
            });
            SceneKit.button("TwoWayBoard", canvas, () => {
                oneWayPanel.SetActive(false);
                twoWayPanel.SetActive(true);
                twoWay.TwoWayButton();
            });

            // The city board is active from the start and gets three seven-row columns: CityRank1
            // to CityRank7, and likewise for names and scores.
            GameObject cityPanel = SceneKit.panel("CityLeaderboard", canvas, true);
            ServerLeaderboard city = cityPanel.AddComponent<ServerLeaderboard>();
            city.cityRank = rows("CityRank", cityPanel.transform, cityRows);
            city.cityNames = rows("CityName", cityPanel.transform, cityRows);
            city.cityScore = rows("CityScore", cityPanel.transform, cityRows);

            // The mode string is set before the matching button method runs.
            SceneKit.button("CityOneWay", canvas, () => {
                city.ModeSelection("oneWay");
                city.OneWayButton();
            });
            SceneKit.button("CityTwoWay", canvas, () => {
                city.ModeSelection("twoWay");
                city.TwoWayButton();
            });
        }

        private static void columns(string mode, Transform panel, out Text[] ranks, out Text[] names, out Text[] scores, out Text playerScore)
        {
            ranks = rows(mode + "Rank", panel, leaderboardRows);
            names = rows(mode + "Name", panel, leaderboardRows);
            scores = rows(mode + "Score", panel, leaderboardRows);
            playerScore = SceneKit.text(mode + "PlayerScore", panel, "");
        }

        /// <summary>
        /// One column of a leaderboard: empty texts named prefix1, prefix2, ...
        /// </summary>
        private static Text[] rows(string prefix, Transform panel, int count)
        {
            // Names are 1-based: prefix "CityRank" with count 7 gives CityRank1 to CityRank7 at
            // indices 0 to 6, and a count of 0 returns an empty array.
            Text[] texts = new Text[count];
            for (int i = 0; i < count; i++)
            {
                texts[i] = SceneKit.text(prefix + (i + 1), panel, "");
            }
            return texts;
        }

        #endregion
    }
}
