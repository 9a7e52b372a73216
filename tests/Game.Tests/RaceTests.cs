/*
 * Runs whole races through the GameRun harness and checks scene changes, saved choices and data,
 * input ramps, traffic, the dashboard, pausing and the game-over panels. Most tests reach the race
 * through game.toRace or raceFromGarage, remove traffic with noTraffic so long drives stay
 * uncrashed, and end a race with crash, which puts the first pooled traffic car onto the player.
 * relaunch starts the program again on the same save path and returns only what that launch
 * printed, which is how the persistence tests tell created data from loaded data.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.Source.Containers;
using Assets.Source.DataControl.Components;
using Assets.Source.DataControl.GameData;
using Assets.Source.DataControl.Profile;
using Assets.Source.DataControl.SettingsData;
using Assets.Source.DataControl.VehiclesData;
using Assets.Source.Game.Race;
using Assets.Source.GarageSystem;
using Assets.Source.InputControl.Base;
using Assets.Source.Vehicles.Base;
using Assets.Source.Vehicles.TrafficCars;
using TrafficRacerUtility;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Assets.Source.DataControl.GameData.GameDataContainer;

namespace Game.Tests
{
    public class RaceTests
    {
        /// <summary>Pause and game-over buttons load scenes and log their source.</summary>
        [Fact]
        public void SceneChangesLoadAndLog()
        {
            using var game = new GameRun();
            game.toGarage();
            // Entering through the menu leaves the garage in CITY mode, which raceFromGarage
            // relies on to click a city.
            Assert.Equal(GARAGE_TYPE.CITY, garage());
            raceFromGarage(game);
            Assert.Contains("Restart - Pause Screen / Tap", game.run("click Pause", "click Restart", "wait 5"));
            // The first race plus one restart gives two recorded plays, and the restart brings
            // effects volume back to 1 after the pause muted it.
            Assert.Equal(2, PlayerPrefs.GetInt("GamePlay"));
            Assert.Equal(1f, settings().soundEffectsVolume);

            // From the end screen, the garage button switches the garage to GARAGE mode; from the
            // pause menu, Cities switches it back to CITY.
            crash();
            Assert.Contains("Open Garage - End Screen / Tap", game.run("click GarageButton", "wait 5"));
            Assert.Equal(GARAGE_TYPE.GARAGE, garage());
            raceFromGarage(game);
            Assert.Contains("Cities - Pause Screen / Tap", game.run("click Pause", "click Cities", "wait 5"));
            Assert.Equal(GARAGE_TYPE.CITY, garage());
            raceFromGarage(game);
            crash();
            Assert.Contains("Settings - End Screen / Tap", game.run("click MainMenu", "wait 5"));
            Assert.Equal("menu", Host.SceneName);
        }

        /// <summary>Start saves and logs car and paint; the race car takes them; the garage reopens on them, a never-bought paint on 0, with one merchant.</summary>
        [Fact]
        public void StartRaceHandsTheChoiceToTheRace()
        {
            using var game = new GameRun();
            game.toGaragePanel("TwoWay");
            // Switches to car 1, picks paint button #4 (slot index 3), buys and confirms it, then
            // starts the race, so the saved indices are 1 and 3.
            string printed = game.run("click PaintTab", "frames 2", "click NextCar", "click PaintSlotButton#4", "frames 2",
                                      "click BuyPaint", "click ConfirmPaint", "frames 10", "click StartRace", "wait 5");
            Assert.Equal(1, PlayerPrefs.GetInt("last_used_car"));
            Assert.Equal(3, PlayerPrefs.GetInt("last_used_paint"));
            Assert.Contains("Select Audi / Tap", printed);
            Assert.Contains("Start - TW / Car Used / Audi / 0", printed);
            Assert.Contains("Start Delhi - TW / Tap", printed);
            // The race car is named after the chosen car and takes the paint slot's garage colour
            // on its material.
            Assert.Equal("Audi", player().name);
            Assert.Equal(catalogue().paintDataSlots[3].paintObject.garagePaintColor,
                         player().GetComponent<MeshRenderer>().material.color);

            game.run("click Pause", "click Cities", "wait 5", "click Delhi", "click OneWay", "frames 10");
            // Returning to the garage reopens on the last used paint.
            Assert.Equal(3, GarageMaster.instance.paintSelectionIndex);

            // Paint button #3 (slot 2) is selected but never bought, so after the race the garage
            // falls back to paint 0 while keeping car 1.
            game.run("click PaintSlotButton#3", "frames 10", "click StartRace", "wait 5");
            printed = game.run("click Pause", "click Cities", "wait 5", "click Delhi", "click OneWay", "frames 10", "click BuyCar");
            Assert.Equal(1, GarageMaster.instance.carSelectionIndex);
            Assert.Equal(0, GarageMaster.instance.paintSelectionIndex);
            // Splitting on the marker gives two pieces only when it appears exactly once, so one
            // buy request is received for one BuyCar click.
            Assert.Equal(2, printed.Split("ReceiveBuyRequest").Length);
        }

        /// <summary>Purchases and upgrades reload; car prices follow GetCarValues.</summary>
        [Fact]
        public void CatalogueComesBackAfterQuit()
        {
            using var game = new GameRun();
            game.toGaragePanel();
            // Buys car 1 and paint slot 1 and raises car 0's speed once, so there is something to
            // check after the reload.
            game.run("click PaintTab", "frames 2", "click NextCar", "frames 10", "click BuyCar", "click PaintSlotButton#2",
                     "click BuyPaint", "click ConfirmPaint", "click UpgradesTab", "frames 10", "click UpgradeSpeed");
            var cars = catalogue().carsDataSlots;
            Assert.Equal(0, cars[1].carSpecs.price);
            ushort speed = cars[0].carSpecs.speed;
            Assert.True(speed > cars[0].carSpecs.speedDefaultVal);

            // Before the quit, the bought car's price is 0 in memory; after the relaunch it reads
            // GetCarValues(1) while staying unlocked.
            game.run("quit");
            relaunch(game);
            cars = catalogue().carsDataSlots;
            Assert.True(cars[1].carSpecs.isUnlocked);
            Assert.Equal(GameConstants.GetCarValues(1), cars[1].carSpecs.price);
            Assert.Equal(speed, cars[0].carSpecs.speed);
            Assert.True(catalogue().paintDataSlots[1].paintSpecs.isUnlocked);
            Assert.Equal(0, catalogue().paintDataSlots[1].paintSpecs.price);

            // A save from before the last wheel set and paint were added still loads.
            game.run("quit");
            // The save is rewritten with the last wheel set and the last paint dropped through the
            // ..^1 ranges; the launch must still report "loaded", not "created".
            var c = catalogue();
            DataSerializer.WriteToBinaryFile(Path.Combine(game.savePath, "CarsData.dat"), new CarsDataObject(
                c.carsDataSlots, c.wheelsDataSlots[..^1], c.paintDataSlots[..^1], c.vehicleCreator), false);
            Assert.Contains("loaded <b>cars</b>", relaunch(game));
            Assert.True(catalogue().carsDataSlots[1].carSpecs.isUnlocked);
            Assert.True(catalogue().paintDataSlots[1].paintSpecs.isUnlocked);
        }

        /// <summary>Tilt by default, buttons after Controls; tilt steers; horn pulses.</summary>
        [Fact]
        public void ControlsFollowTheChosenScheme()
        {
            using var game = new GameRun();
            game.toRace();
            noTraffic();
            string shown = game.run("show");
            Assert.Contains("Image Gas", shown);
            Assert.DoesNotContain("Image Left", shown);
            // A tilt of 0.5 while driving moves the car to the right of x = 1.75; the horn flag
            // stays set for only one frame.
            game.run("press Gas", "tilt 0.5", "wait 1");
            Assert.True(player().transform.position.x > 1.75f);
            game.run("click Horn");
            Assert.True(control().isUsingHorn);
            game.run("frames 1");
            Assert.False(control().isUsingHorn);

            // Controls is chosen in settings after a fresh launch, and the next race shows the
            // Left button that tilt mode hides.
            relaunch(game);
            game.toMenu();
            game.run("click SettingsButton", "click Controls");
            game.toRace();
            Assert.Contains("Image Left", game.run("show"));
        }

        /// <summary>Speed, traffic spawn, pool and horn; a crash ends and pays.</summary>
        [Fact]
        public void RaceRunsUntilACrash()
        {
            using var game = new GameRun();
            game.toRace();
            var pool = TrafficMaster.instance.trafficCarsPool;
            // The pool starts with every car inactive; spawned cars then appear once the player
            // drives.
            Assert.DoesNotContain(pool, c => c.activeSelf);
            game.run("press Gas", "wait 1");
            var spawned = pool.Where(c => c.activeSelf).ToList();
            Assert.NotEmpty(spawned);
            noTraffic();
            Transform car = player().transform;
            // Spawned cars are put 30 units behind the player; one frame later each must be
            // inactive again and back within 2 units of a spawn point.
            spawned.ForEach(c => c.transform.position = car.position - 30 * Vector3.forward);
            game.run("frames 1");
            Assert.DoesNotContain(pool, c => c.activeSelf);
            Assert.All(spawned, c => Assert.Contains(TrafficMaster.instance.spawnPoints,
                                                     p => Vector3.Distance(p.position, c.transform.position) < 2f));

            // The car is given spawn point 2 as its reference and placed 35 units ahead; after the
            // horn and two seconds it must sit 3.5 units to the side of the player.
            pool[0].GetComponent<TrafficCar>().setSpawnReference(TrafficMaster.instance.spawnPoints[2]);
            pool[0].SetActive(true);
            pool[0].transform.position = car.position + 35 * Vector3.forward;
            game.run("click Horn", "wait 2");
            Assert.Equal(3.5f, Mathf.Abs(pool[0].transform.position.x - car.position.x), 3);

            game.run("wait 5");
            BasePlayerCar racer = player();
            // Expected top speed is baseTopSpeed + vehicleCreator.speed × topSpeedPerPoint, and
            // the dashboard shows it multiplied by dashboardSpeedFactor.
            float topSpeed = racer.baseTopSpeed + catalogue().vehicleCreator.speed * racer.topSpeedPerPoint;
            Assert.Equal(topSpeed * racer.dashboardSpeedFactor, racer.carDashboard.actualRealSpeed, 2);
            Assert.True(RaceMaster.instance.DistanceScore > 0);

            // The reward is checked after a relaunch: cash rises by score × OneWayMultiplyerF ×
            // GetCarMultiplyer(0), truncated by the int cast, and the one-way best equals the
            // score.
            int score = RaceMaster.instance.TotalScore, cash = profile().getUserCash();
            Assert.Contains("Race over: score " + score, crash());
            Assert.Equal(score, PlayerPrefs.GetFloat("highscoreoneway"));
            relaunch(game);
            Assert.Equal(cash + (int)(score * GameConstants.OneWayMultiplyerF * GameConstants.GetCarMultiplyer(0)),
                         profile().getUserCash());
            Assert.Equal(score, profile().getHighestScore(GAME_TYPE.ONE_WAY));
        }

        /// <summary>The dashboard refreshes every 10 frames; the mode's best.</summary>
        [Fact]
        public void DashboardRefreshesEveryTenFrames()
        {
            using var game = new GameRun();
            // The two-way best is stored before the race so the dashboard can show it as "222.00".
            PlayerPrefs.SetFloat("highscoretwoway", 222f);
            game.toRace("TwoWay");
            noTraffic();
            game.run("press Gas", "wait 1");
            var changes = new List<int>();
            string speed = text("Speed");
            // Records the frames where the speed text changes; each change must equal
            // actualRealSpeed / 6.5 rounded, and the gear text must match.
            for (int frame = 0; frame < 30; frame++)
            {
                game.run("frames 1");
                if (text("Speed") == speed) continue;
                speed = text("Speed");
                changes.Add(frame);
                Assert.Equal(Mathf.RoundToInt(player().carDashboard.actualRealSpeed / 6.5f).ToString(), speed);
                Assert.Equal(player().CurrentRealGear.ToString(), text("Gear"));
            }
            // Measured from the first change, the later changes must fall exactly 10 and 20 frames
            // on, so within 30 frames there are three changes.
            Assert.Equal(new[] { 10, 20 }, changes.Skip(1).Select(f => f - changes[0]));
            Assert.Equal("222.00", text("BestScore"));
        }

        /// <summary>Pause stops time, mutes effects, shows the menu; resume undoes.</summary>
        [Fact]
        public void PauseStopsTimeAndMutesEffects()
        {
            using var game = new GameRun();
            game.toRace();
            Assert.Contains("Pause Button / Tap", game.run("click Pause"));
            // Pausing sets timeScale to 0, hides the Pause button, mutes effects and shows the
            // processor count.
            Assert.Equal(0f, Time.timeScale);
            Assert.Null(Host.Find("Pause"));
            Assert.Equal(0f, settings().soundEffectsVolume);
            Assert.Equal(SystemInfo.processorCount.ToString(), text("ProcessorCount"));
            Assert.Contains("Continue / Tap", game.run("click Resume"));
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(1f, settings().soundEffectsVolume);

            // Escape also pauses; with the game already paused, a further Escape and an
            // application pause leave the menu up and effects muted.
            game.run("key escape");
            Assert.Equal(0f, Time.timeScale);
            game.run("key escape", "pause on");
            Assert.NotNull(Host.Find("Resume"));
            Assert.Equal(0f, settings().soundEffectsVolume);
            // Resuming the application leaves the game paused until Resume is clicked.
            game.run("pause off");
            Assert.Equal(0f, Time.timeScale);
            game.run("click Resume");
            Assert.Equal(1f, Time.timeScale);
            crash();
            // After a crash, an application pause and resume leave timeScale at 1.
            game.run("pause on", "pause off");
            Assert.Equal(1f, Time.timeScale);
        }

        /// <summary>The mode's leaderboard; Escape closes each game-over panel, then goes to the garage.</summary>
        [Fact]
        public void GameOverEscapeStepsBackToTheGarage()
        {
            using var game = new GameRun();
            game.toRace("TwoWay");
            crash();
            Assert.NotNull(Host.Find("GameOver"));
            game.run("click Leaderboard");
            // The first two-way leaderboard name is fixed text, and the player's row shows the
            // stored two-way best with two decimals.
            Assert.Equal("Ravi", text("TwoWayName1"));
            Assert.Equal(PlayerPrefs.GetFloat("highscoretwoway").ToString("0.00"), text("TwoWayPlayerScore"));
            // Escape closes the leaderboard; Feedback then opens its own panel alone.
            game.run("key escape", "click Feedback");
            Assert.NotNull(Host.Find("FeedbackPanel"));
            Assert.Null(Host.Find("LeaderboardPanel"));
            // With the network off, Leaderboard opens a no-network pop-up instead of the
            // leaderboard panel; Escape closes that pop-up and stays in the race scene.
            game.run("key escape", "net off", "click Leaderboard");
            Assert.Null(Host.Find("FeedbackPanel"));
            Assert.Null(Host.Find("LeaderboardPanel"));
            Assert.NotNull(Host.Find("NoNetworkPopUp"));
            game.run("key escape");
            Assert.Null(Host.Find("NoNetworkPopUp"));
            Assert.Equal("race", Host.SceneName);
            // With no panel left open, Escape leaves for the garage in GARAGE mode.
            game.run("key escape", "wait 5");
            Assert.Equal("garage", Host.SceneName);
            Assert.Equal(GARAGE_TYPE.GARAGE, garage());
        }

        /// <summary>Camera trails the car; FPS colour bands; one ContainerMaster.</summary>
        [Fact]
        public void CameraFpsCounterAndOneContainerMaster()
        {
            using var game = new GameRun();
            game.toRace();
            noTraffic();
            Text fps = Host.Find("FPS").GetComponent<Text>();
            // The counter starts above 30 and green, reads 30 and yellow after ten seconds of
            // driving, and reads 20 and red once timeScale is 1.5 (30 / 1.5 = 20).
            Assert.True(float.Parse(fps.text) > 30f);
            Assert.Equal(Color.green, fps.color);
            game.run("press Gas", "wait 10");
            Vector3 camera = Host.Find("Camera").transform.position, car = player().transform.position;
            // The camera keeps 10 units behind the car on z.
            Assert.Equal(car.z - 10f, camera.z, 2);
            Assert.Equal("30", fps.text);
            Assert.Equal(Color.yellow, fps.color);
            Time.timeScale = 1.5f;
            game.run("wait 5");
            Assert.Equal("20", fps.text);
            Assert.Equal(Color.red, fps.color);

            game.run("click Pause", "click Restart", "wait 5");
            // After a restart the singleton is still the component on "Containers"; a second
            // ContainerMaster compares equal to null through Unity's overloaded ==, meaning it was
            // destroyed, and no second Containers object exists.
            Assert.Same(Host.Find("Containers").GetComponent<ContainerMaster>(), ContainerMaster.instance);
            Assert.True(new GameObject("Containers").AddComponent<ContainerMaster>() == null);
            Assert.Null(Host.Find("Containers#2"));
        }

        /// <summary>Saved data is created when missing, recreated when broken.</summary>
        [Fact]
        public void SavedDataIsRecreatedWhenMissingOrBroken()
        {
            using var game = new GameRun();
            // The (?s) flag lets .* span lines, so this checks that the profile is created before
            // the cars.
            Assert.Matches("(?s)created <b>profile</b>.*created <b>cars</b>", game.log);
            // Both saves are corrupted, one with text and one with three bytes; the next launch
            // recreates both and resets cash to startCash, and the launch after that loads them.
            File.WriteAllText(Path.Combine(game.savePath, "ProfileData.dat"), "broken");
            File.WriteAllBytes(Path.Combine(game.savePath, "CarsData.dat"), new byte[] { 0, 1, 2 });
            string printed = relaunch(game);
            Assert.Matches("(?s)created <b>profile</b>.*created <b>cars</b>", printed);
            Assert.Equal(profile().startCash, profile().getUserCash());
            printed = relaunch(game);
            Assert.Matches("(?s)loaded <b>profile</b>.*loaded <b>cars</b>", printed);
        }

        /// <summary>Button ramps rise and fall at the sensitivity, clamped each side.</summary>
        [Fact]
        public void ButtonRampsRiseFallAndClamp()
        {
            using var game = new GameRun();
            game.toMenu();
            game.run("click SettingsButton", "click Controls");
            game.toRace();
            noTraffic();
            // The ramp step per frame is sensitivity / 30; each press followed by N frames gives N
            // + 1 steps, so "press Right", "frames 4" gives 5 steps.
            float rate = settings().buttonsSensitivity / 30f;
            game.run("press Right", "frames 4");
            Assert.Equal(5 * rate, control().steerInput, 4);
            game.run("press Left", "frames 2");
            // Right keeps rising 3 more steps (8 in all) while Left takes 3, leaving 5 × rate;
            // with Right released, 30 frames push the value to the -1 clamp.
            Assert.Equal(8 * rate - 3 * rate, control().steerInput, 4);
            game.run("release Right", "frames 30");
            Assert.Equal(-1f, control().steerInput, 4);
            game.run("press Gas", "wait 2");
            Assert.Equal(1f, control().driveInput, 4);
            game.run("press Brake", "frames 2");
            // Gas held two seconds clamps at 1; Brake takes 3 steps off, and once Gas is released,
            // 60 frames bring the value down to -1.
            Assert.Equal(1f - 3 * rate, control().driveInput, 4);
            game.run("release Gas", "frames 60");
            Assert.Equal(-1f, control().driveInput, 4);
        }

        /// <summary>Tilt drive ramps clamp; steering follows the scaled tilt, smoothed.</summary>
        [Fact]
        public void TiltRampsDriveAndSmoothsSteering()
        {
            using var game = new GameRun();
            game.toRace();
            noTraffic();
            float sensitivity = settings().buttonsSensitivity;
            game.run("press Gas", "frames 2");
            // Tilt mode ramps the drive input at the same sensitivity / 30 per frame: 2 frames
            // give 3 steps.
            Assert.Equal(3 * sensitivity / 30f, control().driveInput, 4);
            game.run("release Gas", "press Brake", "wait 3");
            Assert.Equal(-1f, control().driveInput, 4);
            game.run("tilt 0.25");
            // Steering target is tilt × sensitivity; right after the tilt it has only started
            // toward the target, and two seconds later it reaches it.
            Assert.InRange(control().steerInput, 0.001f, 0.25f * sensitivity - 0.1f);
            game.run("wait 2");
            Assert.Equal(0.25f * sensitivity, control().steerInput, 2);
        }

        /// <summary>List ends give their only neighbour, the middle either one.</summary>
        [Fact]
        public void NearSpawnPointAtBothEndsOfTheList()
        {
            using var game = new GameRun();
            game.toRace();
            TrafficMaster traffic = TrafficMaster.instance;
            var points = traffic.spawnPoints;
            int last = points.Count - 1;
            // The first and last spawn points each have one neighbour; over 50 draws, point 1 must
            // give both points 0 and 2 and nothing else.
            Assert.Same(points[1], traffic.getRandomNearSpawnPoint(points[0]));
            Assert.Same(points[last - 1], traffic.getRandomNearSpawnPoint(points[last]));
            var near = Enumerable.Range(0, 50).Select(i => traffic.getRandomNearSpawnPoint(points[1])).Distinct();
            Assert.Equal(new[] { points[0], points[2] }, near.OrderBy(p => points.IndexOf(p)));
        }

        // Starts the program again; returns what the launch printed.
        private static string relaunch(GameRun game)
        {
            // Keeps the log length from before the start, so only the new launch's output is
            // returned.
            int start = game.log.Length;
            game.start();
            return game.log.Substring(start);
        }

        private static void raceFromGarage(GameRun game)
        {
            // Expects the garage to be on the city list; ends in the race scene.
            game.run("click Delhi", "click OneWay", "frames 10", "click StartRace", "wait 5");
            Assert.Equal("race", Host.SceneName);
        }

        // No traffic spawns, so a long drive cannot crash by chance.
        private static void noTraffic() => GameDataContainer.instance.startSpawnSpeed = float.MaxValue;

        // A traffic car on the player: the next frame ends the race.
        private static string crash()
        {
            // Uses the first pooled car whatever its state, and runs the one frame through
            // Host.Execute directly to return that frame's output.
            TrafficMaster.instance.trafficCarsPool[0].SetActive(true);
            TrafficMaster.instance.trafficCarsPool[0].transform.position = player().transform.position;
            return Host.Execute("frames 1");
        }

        private static BasePlayerCar player() => RaceMaster.instance.playerCarReference;
        private static Controls control() => InputMaster.instance.control;
        private static string text(string name) => Host.Find(name).GetComponent<Text>().text;
        private static GARAGE_TYPE garage() => GameDataContainer.instance.garageType;
        private static ProfileDataContainer profile() => ProfileDataContainer.instance;
        private static CarsResourcesContainer catalogue() => CarsResourcesContainer.instance;
        private static SettingsDataContainer settings() => SettingsDataContainer.instance;
    }
}
