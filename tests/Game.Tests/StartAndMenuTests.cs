/*
 * Tests that drive a scripted game run through its start-up, menu, settings, ads, audio and
 * leaderboards. Each test checks scene names, saved preferences, static constants, UI text and the
 * run's log. A `GameRun` is created per test and disposed by `using`. Its `run` calls take script
 * steps such as frames, waits, clicks, key presses and network toggles, and return the log text
 * those steps produced. Some runs take an `edit` action that rewrites fixture files under the data
 * folder before the game starts, so a test can tune the config, store prices or board ids.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Assets.Source.Audio.Components;
using Assets.Source.DataControl.SettingsData;
using GoogleMobileAds.Android;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static GoogleMobileAds.GoogleMobileAdsClientFactory;

namespace Game.Tests
{
    public class StartAndMenuTests
    {
        /// <summary>
        /// Path of the remote tuning file, relative to the data folder passed to `edit` actions.
        /// Several tests rewrite fields in it before the run starts.
        /// </summary>
        private const string config = "web/config.example/game/config.json";

        /// <summary>Loading screens: indicator fills, drains, spins, hides; target opens after the delay; Play counts a session.</summary>
        [Fact]
        public void LoadingScreensOpenTheirTargetAfterTheDelay()
        {
            // No file edits here, so the run starts from the unmodified fixtures.
            using var game = new GameRun();
            Image indicator = Host.Find("LoadingIndicator").GetComponent<Image>();
            // The indicator is sampled at frame 10 and again at frame 20. It must be more than
            // half full at the first sample and lower at the second, which shows it fills and then
            // drains.
            game.run("frames 10");
            float filled = indicator.fillAmount;
            game.run("frames 10");
            Assert.True(filled > 0.5f && indicator.fillAmount < filled);
            Assert.NotEqual(0f, Host.Find("Spinner").transform.eulerAngles.z);
            // After three seconds the anchor object is gone and the intermediate loading scene is
            // current. One more second reaches the menu.
            game.run("wait 3");
            Assert.Null(Host.Find("Anchor"));
            Assert.Equal("loadingMenu", Host.SceneName);
            game.run("wait 1");
            Assert.Equal("menu", Host.SceneName);
            // The extra half second lets the Play click reach the garage loading scene. By then it
            // has counted exactly one session in preferences.
            game.run("click Play", "wait 3.5");
            Assert.Equal(1, PlayerPrefs.GetInt("sessionCount"));
            Assert.Equal("loadingGarage", Host.SceneName);
            game.run("wait 1");
            Assert.Equal("garage", Host.SceneName);
        }

        /// <summary>First run: install logged, defaults saved, store prices, sessions, sign-in, HIGH quality.</summary>
        [Fact]
        public void FirstRunSetsUpDefaultsAndServices()
        {
            // The store fixture's dollar price and currency code are swapped for a euro price
            // written with a decimal comma. This checks that the localized strings are copied
            // unchanged into the constants.
            using var game = new GameRun(edit("store.json", "$2.99", "2,49 €", "USD", "EUR"));
            // Two frames are enough for the first-run set-up to write its defaults and log each
            // service start checked below.
            game.run("frames 2");
            foreach (string line in new[] { "New Users / Tap", "Analytics: session started", "Flurry session started", "Signed in" })
                Assert.Contains(line, game.log);
            Assert.Equal("TILT", PlayerPrefs.GetString("inputType"));
            Assert.Equal(1f, PlayerPrefs.GetFloat("soundEffectsVolume"));
            Assert.Equal("2,49 €", GameConstants.CoinPack_2_Price);
            Assert.Equal("EUR", GameConstants.DynamicCurrencyCode);
            Assert.Equal("HIGH", PlayerPrefs.GetString("GraphicQuality"));
            // On first run the quality is set to HIGH once, and this counter records that.
            Assert.Equal(1, GameConstants.SettinQualityOnce);
        }

        /// <summary>Second launch after a version change: "Updated Users"; chosen quality, controls, music volume kept.</summary>
        [Fact]
        public void SecondLaunchLogsUpdateAndKeepsChoices()
        {
            // The first launch goes to the menu and changes three settings from their defaults.
            // Quality becomes LOW, controls become BUTTONS, and music goes from 0.1 to 0.2. Then
            // the game quits.
            using var game = new GameRun();
            game.toMenu();
            game.run("click SettingsButton", "click Quality", "click Controls", "click MusicUp", "quit");
            // Storing a different app version before the restart makes the second launch log an
            // update instead of a new install.
            PlayerPrefs.SetString("AppVersion", "1.2");
            game.start();
            // Only the log of the second launch is searched. The first-run markers must be absent
            // from it, while the three earlier choices must still be shown and applied.
            string second = game.run("wait 5", "click SettingsButton", "frames 2");
            Assert.Contains("Analytics: Updated Users / Tap", second);
            Assert.DoesNotContain("New Users", second);
            Assert.DoesNotContain("1st time", second);
            Assert.Equal("LOW", text("QualityText"));
            Assert.Equal(SettingsDataContainer.INPUT_TYPE.BUTTONS, settings.inputType);
            Assert.Equal(0.2f, settings.musicVolume, 3);
        }

        /// <summary>Remote tuning: config fields replace their constants, decimals read alike on a comma locale.</summary>
        [Fact]
        public void RemoteTuningReplacesConstants()
        {
            // Car cost 5 moves from 7500 to 8100. The two-way multiplier's number is turned into
            // the string "2.5", so the parser must accept a quoted decimal.
            using var game = new GameRun(edit(config, "\"car_cost_5\": 7500", "\"car_cost_5\": 8100",
                                              "\"two_way_multiplyer_f\": 1.5", "\"two_way_multiplyer_f\": \"2.5\""));
            // The constants are set to sentinel values first, so each assertion below proves the
            // config overwrote them.
            GameConstants.CarCost_5 = 1;
            GameConstants.InterstitalTimer = 1;
            CultureInfo culture = CultureInfo.CurrentCulture;
            // German culture uses a comma as its decimal separator. The "2.5" field must still
            // read as two and a half, so parsing cannot depend on the current culture.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            // The culture is restored in `finally` so a failing run does not leave the comma
            // locale for later tests.
            try { game.run("frames 2"); } finally { CultureInfo.CurrentCulture = culture; }
            Assert.Equal(8100, GameConstants.GetCarValues(5));
            Assert.Equal(60, GameConstants.InterstitalTimer);
            Assert.Equal(2.5f, GameConstants.TwoWayMultiplyerF);
            Assert.Equal(1.05f, GameConstants.CarMultiplyer_1);
        }

        /// <summary>Remote tuning: a bad field keeps its value, others change; no file: error logged, nothing changes.</summary>
        [Fact]
        public void RemoteTuningKeepsValuesOnBadFieldOrNoFile()
        {
            // The coin pack 3 field is given a non-numeric value, while the rest of the config
            // stays valid.
            using (var bad = new GameRun(edit(config, "\"coin_pack_3\": 5000", "\"coin_pack_3\": \"lots\"")))
            {
                // Coin pack 3 keeps its sentinel 4321 because its field cannot be parsed. Coin
                // pack 4 still moves from 1 to the config's 12000, so one bad field does not stop
                // the others.
                GameConstants.CoinPack_3 = 4321;
                GameConstants.CoinPack_4 = 1;
                bad.run("frames 2");
                Assert.Equal(4321, GameConstants.CoinPack_3);
                Assert.Equal(12000, GameConstants.CoinPack_4);
            }
            // With the config deleted, the request fails with a 404. The two sentinels, 77 and 1,
            // must survive unchanged.
            using var game = new GameRun(data => File.Delete(Path.Combine(data, config)));
            GameConstants.InterstitalTimer = 77;
            GameConstants.CoinPack_4 = 1;
            game.run("frames 2");
            Assert.Contains("error 404 Not Found", game.log);
            Assert.Equal(77, GameConstants.InterstitalTimer);
            Assert.Equal(1, GameConstants.CoinPack_4);
        }

        /// <summary>Menu: volumes, settings tap, back key, promo link, Exit.</summary>
        [Fact]
        public void MenuBackKeyExitPopUpAndPromoLink()
        {
            using var game = new GameRun();
            game.toMenu();
            // 0.1 is the default music volume, which the settings tests step from.
            Assert.Equal(0.1f, settings.musicVolume);
            Assert.Contains("Analytics: Open Settings / Tap", game.run("click SettingsButton"));
            // This lambda builds a label naming which of the two panels is open, and gives an
            // empty string when neither is.
            Func<string> open = () => (Host.Find("Settings") != null ? "Settings" : "") + (Host.Find("ExitPopUp") != null ? "ExitPopUp" : "");
            string ladder = open();
            // Four escape presses from an open Settings panel give this ladder. Settings closes,
            // then the exit pop-up opens, closes and opens again. So escape closes whatever is
            // open and otherwise asks to exit.
            for (int i = 0; i < 4; i++)
            {
                game.run("key escape");
                ladder += "," + open();
            }
            Assert.Equal("Settings,,ExitPopUp,,ExitPopUp", ladder);
            game.run("frames 2");
            // The log is searched right to left, so the match is the latest banner event. That
            // event must be a show.
            Assert.Equal("Banner shown", Regex.Match(game.log, "Banner (shown|hidden)", RegexOptions.RightToLeft).Value);
            Assert.Contains("OpenURL: market://details?id=com.ralnovan.highschooldt", game.run("click PromoLink"));
            // With the network off, the same link raises an alert.
            Assert.Contains("Alert: No Internet", game.run("net off", "click PromoLink"));
            game.run("click Exit");
            Assert.True(Host.HasQuit);
        }

        /// <summary>Settings: volumes step, saved and shown; quality cycles; controls switch and are saved.</summary>
        [Fact]
        public void SettingsPanelStepsVolumesQualityAndControls()
        {
            using var game = new GameRun();
            game.toMenu();
            // Two music steps up from 0.1 give 0.3, and one sound step down from 1 gives 0.9. So
            // each click moves a volume by 0.1, and the fill bars show the same values.
            game.run("click SettingsButton", "click MusicUp", "click MusicUp", "click SoundDown", "frames 1");
            Assert.Equal(0.3f, PlayerPrefs.GetFloat("musicVolume"), 3);
            Assert.Equal(0.3f, fill("MusicLevel"), 3);
            Assert.Equal(0.9f, fill("SoundLevel"), 3);
            string labels = "";
            // Quality starts at HIGH after first run, so three clicks cycle LOW, MID, HIGH. Each
            // click's log line must match the label shown.
            for (int i = 0; i < 3; i++)
                labels += game.run("click Quality", "frames 1").Trim() + " " + text("QualityText") + ";";
            Assert.Equal("setting : LOW LOW;setting : MID MID;setting : HIGH HIGH;", labels);
            // The first Controls click switches TILT to BUTTONS, and the second switches it back.
            // The label and the saved preference must agree after each click.
            foreach (string input in new[] { "BUTTONS", "TILT" })
            {
                game.run("click Controls", "frames 1");
                Assert.Equal(input, text("ControlsText"));
                Assert.Equal(input, PlayerPrefs.GetString("inputType"));
            }
        }

        /// <summary>Volume limits: each button stops at 1 going up and at 0 going down.</summary>
        [Fact]
        public void SettingsVolumesStayWithinLimits()
        {
            using var game = new GameRun();
            game.toMenu();
            // Sound is already at its maximum of 1, so an extra step up leaves it there.
            game.run("click SettingsButton", "click SoundUp");
            Assert.Equal(1f, settings.soundEffectsVolume);
            // Ten steps take sound from 1 to 0. The two extra clicks show it does not go below 0.
            // Music likewise goes from 0.1 to 0 with two spare clicks, and twelve steps back up
            // stop at 1.
            for (int i = 0; i < 12; i++) game.run("click SoundDown");
            Assert.Equal(0f, settings.soundEffectsVolume, 3);
            game.run("click MusicDown", "click MusicDown", "click MusicDown");
            Assert.Equal(0f, settings.musicVolume, 3);
            for (int i = 0; i < 12; i++) game.run("click MusicUp");
            Assert.Equal(1f, settings.musicVolume, 3);
        }

        /// <summary>Cross-promotion: feed images and links; a button logs and opens; offline alert.</summary>
        [Fact]
        public void CrossPromotionFillsImagesAndOpensLinks()
        {
            // Only the fourth promo link in the config is changed, so the button must open the URL
            // read from the feed rather than a fixed one.
            using var game = new GameRun(edit(config, "apps/promo-4", "apps/other"));
            game.toMenu();
            for (int i = 1; i <= 4; i++)
                Assert.Equal("promo_" + i + ".png", Host.Find("Promo" + i).GetComponent<RawImage>().texture.name);
            string opened = game.run("click PromoButton4");
            Assert.Contains("Analytics: Cross promotion - 4 / Promo 4", opened);
            Assert.Contains("OpenURL: https://store.example/apps/other", opened);
            opened = game.run("net off", "click PromoButton1");
            Assert.Contains("Alert: No Internet", opened);
            // When offline, the click shows an alert and opens nothing.
            Assert.DoesNotContain("OpenURL", opened);
        }

        /// <summary>Ads: one banner; interstitial loaded, shown on a race pause/resume once the timer passed, requested again.</summary>
        [Fact]
        public void AdsBannerAndInterstitialCycle()
        {
            using var game = new GameRun();
            GameConstants.isInterstitalLoaded = false;
            GameConstants.InterstitalTimer = 60;
            game.toRace();
            Assert.True(GameConstants.isInterstitalLoaded);
            // With the elapsed count at 0, pausing shows no ad. At 61 it has passed the 60-second
            // timer, so resuming shows the interstitial.
            InterstitialHandler.interstitialTimeCount = 0f;
            Assert.DoesNotContain("Interstitial shown", game.run("click Pause"));
            InterstitialHandler.interstitialTimeCount = 61f;
            string resumed = game.run("click Resume");
            int shown = resumed.IndexOf("Interstitial shown");
            // The loaded event must come after the show, which means a new interstitial is
            // requested once one is displayed.
            Assert.True(shown >= 0 && resumed.IndexOf("onInterstitialLoadedEvent", shown) > shown);
            Assert.True(GameConstants.isInterstitalLoaded);
            game.run("click Pause", "click Menu", "wait 5");
            Assert.Equal("menu", Host.SceneName);
            // The whole log, across race and return to the menu, must hold exactly one banner show
            // with this unit and position.
            Assert.Equal("Banner shown: banner_phone_unit at MPTopCenter", Assert.Single(Regex.Matches(game.log, "Banner shown: .*")).Value.Trim());
        }

        /// <summary>Ad client factory: each Build call gives a new client of its kind.</summary>
        [Fact]
        public void AdClientFactoryBuildsNewClients()
        {
            // Two Build calls give two distinct instances, and the first is checked to be of the
            // expected client type.
            Assert.NotSame(Assert.IsType<BannerClient>(BuildBannerClient()), BuildBannerClient());
            Assert.NotSame(Assert.IsType<InterstitialClient>(BuildInterstitialClient()), BuildInterstitialClient());
            Assert.NotSame(Assert.IsType<RewardBasedVideoAdClient>(BuildRewardBasedVideoAdClient()), BuildRewardBasedVideoAdClient());
        }

        /// <summary>Music: a menu track plays, the next when it ends; garage sounds at the effects volume, all printed.</summary>
        [Fact]
        public void MusicAndSoundEffectsPlay()
        {
            using var game = new GameRun();
            game.toMenu();
            AudioSource music = Host.Find("AudioPlayer").GetComponent<AudioSource>();
            Assert.True(music.isPlaying);
            Assert.StartsWith("Menu Track", music.clip.name);
            Assert.Equal(settings.musicVolume, music.volume);
            Assert.Contains("Music: " + music.clip.name + " at volume ", game.log);
            int printed = game.log.Length;
            // Waiting out the clip's remaining time plus half a second ends the track. The player
            // must then be playing again from near the start, and must have logged a new music
            // line after the earlier log length.
            Host.Wait(music.clip.length - music.time + 0.5f);
            Assert.True(music.isPlaying);
            Assert.True(music.time < 0.5f);
            Assert.Contains("Music: " + music.clip.name + " at volume ", game.log.Substring(printed));
            // Clearing the `play` flag stops playback by the next frame.
            music.GetComponent<AudioPlayer>().play = false;
            game.run("frames 1");
            Assert.False(music.isPlaying);
            game.run("click Play", "wait 5", "click Delhi", "click OneWay", "frames 10");
            // The effects volume is set directly so the garage sounds can be checked against 0.4.
            settings.soundEffectsVolume = 0.4f;
            AudioSource effects = AudioObject.instance.source;
            game.run("click PaintTab", "click PaintSlotButton#2");
            Assert.Equal("Click", effects.clip.name);
            Assert.Equal(0.4f, effects.volume);
            Assert.Contains("Sound: Purchase at volume 0.4", game.run("click BuyPaint", "click ConfirmPaint"));
            Assert.Contains("Sound: Upgrade at volume 0.4", game.run("click UpgradesTab", "click UpgradeSpeed"));
        }

        /// <summary>Play Games boards: local best, rows fill, extra rows clear; a failure hides the dialog.</summary>
        [Fact]
        public void PlayGamesLeaderboardsFillOrFail()
        {
            // The two-way board id in the leaderboard fixture is renamed, which makes the two-way
            // board load fail.
            using var game = new GameRun(edit("leaderboards.json", "leaderboard_two_way", "retired_board"));
            game.toMenu();
            // The one-way board is opened twice, with row 5 dirtied in between. This checks that
            // rows past the returned scores are cleared on each fill.
            PlayerPrefs.SetFloat("highscoreoneway", 321.456f);
            game.run("click OneWayBoard");
            Host.Find("OneWayName5").GetComponent<Text>().text = "old";
            game.run("click OneWayBoard");
            // The local best of 321.456 is shown rounded to two decimals, as 321.46.
            Assert.Equal("321.46", text("OneWayPlayerScore"));
            Assert.Equal("1 Asha 1523.40|Kabir|", text("OneWayRank1") + " " + text("OneWayName1") + " " + text("OneWayScore1") + "|" + text("OneWayName4") + "|" + text("OneWayName5"));
            string failed = game.run("click TwoWayBoard");
            Assert.Contains("loadScoresFailedEvent. leaderboardId: leaderboard_two_way", failed);
            // On failure, the run logs the board id and its last step hides the progress dialog.
            Assert.EndsWith("Progress dialog hidden", failed.Trim());
        }

        /// <summary>City board: seven rows for the mode; a missing scores file logs an error.</summary>
        [Fact]
        public void CityLeaderboardFillsSevenRowsOrLogsError()
        {
            // One scores file is deleted before the run. The CityTwoWay request then gets a 404,
            // while the one-way file still serves seven rows.
            using var game = new GameRun(data => File.Delete(Path.Combine(data, "web/scores.example/scores/irlsubmit.php?action=read&gamemode=2l")));
            game.toMenu();
            game.run("click CityOneWay", "frames 2");
            string rows = "";
            for (int i = 1; i <= 7; i++)
                rows += text("CityRank" + i) + " " + text("CityName" + i) + " " + text("CityScore" + i) + ";";
            Assert.Equal("1 Mumbai 48210;2 Delhi 45975;3 Bengaluru 39120;4 Hyderabad 30440;5 Chennai 27315;6 Pune 21860;7 Kolkata 18205;", rows);
            Assert.Contains("Leaderboard Error404 Not Found", game.run("click CityTwoWay", "frames 2"));
        }

        /// <summary>AchievementsManager.Process logs that it was reached.</summary>
        [Fact]
        public void AchievementsManagerProcessLogs()
        {
            using var game = new GameRun();
            // A bare object is enough here, because the test checks only the log line that
            // `Process` writes.
            new GameObject("Achievements").AddComponent<AchievementsManager>().Process(1);
            Assert.Contains("AchievementsManager Reached", game.log);
        }

        /// <summary>
        /// This is shorthand for the shared settings singleton that the tests read and change.
        /// </summary>
        private static SettingsDataContainer settings { get { return SettingsDataContainer.instance; } }

        /// <summary>
        /// These helpers throw if the named object is missing or lacks the component. The calling
        /// test then fails at that point.
        /// </summary>
        private static string text(string name) { return Host.Find(name).GetComponent<Text>().text; }

        private static float fill(string name) { return Host.Find(name).GetComponent<Image>().fillAmount; }

        /// <summary>
        /// Returns an action that rewrites one file under the data folder it is given. The pairs
        /// are read in order as old text, then new text. Each old text must be present, so a test
        /// fails loudly if the fixture no longer matches. Each pair replaces every occurrence of
        /// the old text.
        /// </summary>
        private static Action<string> edit(string file, params string[] pairs)
        {
            return data =>
            {
                string path = Path.Combine(data, file);
                string content = File.ReadAllText(path);
                // An odd number of pairs throws when the last pair's replacement is read.
                for (int i = 0; i < pairs.Length; i += 2)
                {
                    Assert.Contains(pairs[i], content);
                    content = content.Replace(pairs[i], pairs[i + 1]);
                }
                File.WriteAllText(path, content);
            };
        }
    }
}
