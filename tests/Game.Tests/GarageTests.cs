/*
 * Drives the garage through a GameRun harness with scripted command strings ("click", "frames",
 * "wait", "key", "net", "swipe") and then checks the outcome in scene objects found by name
 * through Host.Find and in the game's singleton containers. Each test builds and disposes its own
 * GameRun, but static fields such as GameConstants percentages and the sign-in flag are set
 * straight on the types. The helpers at the end read and set cash, read UI text and car specs, and
 * turn a pair of angles into a signed turn.
 */
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Assets.Source.DataControl.CarsData.Components;
using Assets.Source.DataControl.GameData;
using Assets.Source.DataControl.GamePreferences;
using Assets.Source.DataControl.Profile;
using Assets.Source.DataControl.VehiclesData;
using Assets.Source.GarageSystem;
using Assets.Source.GarageSystem.Components;
using Assets.Source.UI;
using Assets.Source.UI.Components;
using Xunit;

namespace Game.Tests
{
    public class GarageTests
    {
        /// <summary>Achievements: sign-in, then shown, alert offline; a city opens the game types.</summary>
        [Fact]
        public void LocationPanelSetsCityAndAchievementsFollowSignIn()
        {
            using var game = new GameRun();
            game.toGarage();
            // Forces the private static sign-in flag to false through reflection, so the first
            // Achievements click must sign in and only the second one shows the list.
            typeof(GameServicesHelper).GetField("signedIn", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);

            string first = game.run("click Achievements");
            Assert.Contains("Signed in", first);
            Assert.DoesNotContain("Achievements shown", first);
            Assert.Contains("Achievements shown", game.run("click Achievements"));
            // With the network off, the same click gives an alert instead of the list.
            Assert.Contains("Alert: No Internet", game.run("net off", "click Achievements"));

            // Network is restored before choosing the city; the city list then closes (Mumbai
            // gone) and the game-type choice (OneWay) appears.
            string log = game.run("net on", "click Mumbai");
            Assert.Contains("Analytics: Select Mumbai / Tap", log);
            Assert.Equal(GameDataContainer.WORLD_TYPE.WORLD_MUMBAI, GameDataContainer.instance.worldType);
            Assert.NotNull(Host.Find("OneWay"));
            Assert.Null(Host.Find("Mumbai"));
        }

        /// <summary>START opens garage and paint panel; Escape closes add-cash, then steps out; CITY opens locations.</summary>
        [Fact]
        public void GarageEntryAndBackKey()
        {
            using var game = new GameRun();
            game.toMenu();
            game.run("click Play");
            // The garage type is set after Play is clicked but before the wait, so the garage
            // opens straight on the car panel (NextCar, PaintSlotButton) and not on the city list.
            GameDataContainer.instance.garageType = GameDataContainer.GARAGE_TYPE.START;
            game.run("wait 5");
            Assert.NotNull(Host.Find("NextCar"));
            Assert.NotNull(Host.Find("PaintSlotButton"));
            Assert.Null(Host.Find("Delhi"));

            // Zero cash makes the purchase fail, so Confirm leads to the add-cash panel that the
            // first Escape must close.
            setCash(0);
            game.run("click NextCar", "frames 8", "click BuyCar", "click Confirm");
            Assert.NotNull(Host.Find("AddCashPanel"));
            // Each Escape steps back one level: add-cash panel, then car panel to game types, then
            // game types to cities, then cities to the menu scene.
            game.run("key escape");
            Assert.Null(Host.Find("AddCashPanel"));
            Assert.NotNull(Host.Find("NextCar"));
            game.run("key escape");
            Assert.NotNull(Host.Find("OneWay"));
            Assert.Null(Host.Find("NextCar"));
            game.run("key escape");
            Assert.NotNull(Host.Find("Delhi"));
            game.run("key escape", "wait 5");
            Assert.Equal("menu", Host.SceneName);

            // A later Play opens the city list again, so the START entry holds only for that one
            // visit.
            game.run("click Play", "wait 5");
            Assert.NotNull(Host.Find("Delhi"));
            Assert.Null(Host.Find("NextCar"));
        }

        /// <summary>One car at a time, wrapping; a locked car shows the drawn paint; specs follow.</summary>
        [Fact]
        public void NextAndPreviousCar()
        {
            using var game = new GameRun();
            game.toGaragePanel();
            // The eight frames let the car switch finish before anything is checked.
            string log = game.run("click NextCar", "frames 8");
            Assert.NotNull(Host.Find("Audi"));
            // Exactly one garage car may be active after a switch.
            Assert.Single(GarageMaster.instance.garageCars, c => c.gameObject.activeSelf);

            // Takes the last logged random draw; the pattern matches a single digit, so the index
            // it gives is 0 to 9, and it picks the paint slot the locked car must wear.
            int drawn = int.Parse(Regex.Matches(log, @"Rounded Random number is (\d)").Last().Groups[1].Value);
            // Slot 1 is the car reached by one NextCar from slot 0, which the Audi lookup above
            // confirms.
            GarageCar audi = GarageMaster.instance.garageCars[1];
            Assert.Equal(CarsResourcesContainer.instance.paintDataSlots[drawn].paintObject.garagePaintColor, audi.getPaint());
            Assert.Equal(CarsResourcesContainer.instance.carsDataSlots[1].carSpecs.speed, GarageMaster.instance.speed);

            game.run("click PrevCar");
            Assert.NotNull(Host.Find("Cooper"));
            // Cooper returns after 29 steps from Cooper, which holds only if the number of cars in
            // the cycle divides 29.
            for (int i = 0; i < 29; i++) game.run("click NextCar");
            Assert.NotNull(Host.Find("Cooper"));
        }

        /// <summary>Tinted paint buttons with locks; the chosen paint colours the car.</summary>
        [Fact]
        public void PaintButtons()
        {
            using var game = new GameRun();
            game.toGaragePanel();
            game.run("click PaintTab", "frames 2");
            PaintDataSlot[] slots = CarsResourcesContainer.instance.paintDataSlots;
            // As the tests use it, the "#n" suffix picks the n-th object of that name, counted
            // from 1; no button may exist past the last paint slot.
            Assert.Null(Host.Find("PaintSlotButton#" + (slots.Length + 1)));
            for (int i = 0; i < slots.Length; i++)
            {
                PaintButton button = Host.Find("PaintSlotButton#" + (i + 1)).GetComponent<PaintButton>();
                Assert.Equal(slots[i].paintObject.garagePaintColor, button.paintImage.color);
                // Only the first paint starts unlocked, so every button after it shows its lock.
                Assert.Equal(i > 0, button.lockImage.activeSelf);
            }

            // Button #3 is slot index 2, because buttons count from 1.
            game.run("click PaintSlotButton#3", "frames 2");
            Assert.Equal(slots[2].paintObject.garagePaintColor, GarageMaster.instance.garageCars[0].getPaint());
        }

        /// <summary>Only the chosen wheel set shows, on all four corners.</summary>
        [Fact]
        public void WheelButtons()
        {
            using var game = new GameRun();
            game.toGaragePanel();
            game.run("click WheelsTab", "click Wheels3", "frames 2");
            // Four objects of the chosen set exist (#4 found, #5 not), one for each corner, and
            // set 1 is hidden.
            Assert.NotNull(Host.Find("Wheels 3#4"));
            Assert.Null(Host.Find("Wheels 3#5"));
            Assert.Null(Host.Find("Wheels 1"));
        }

        /// <summary>Upgrades are paid, add the step up to the limit; at the limit or short of cash no charge.</summary>
        [Fact]
        public void UpgradeSpeed()
        {
            using var game = new GameRun();
            game.toMenu();
            // Set before the garage is entered, so the upgrade panel is built with this
            // percentage.
            GamePrefsContainer.instance.upgradePercentage = 15;
            game.run("click Play", "wait 5", "click Delhi", "click OneWay", "click UpgradesTab", "frames 8");
            setCash(2000);
            Assert.Equal("50", text("SpeedPrice"));
            // Worked costs: 2000 - 50 = 1950 with speed going to 35, then 1950 - 100 = 1850 with
            // speed going to 40; the third click hits the limit and charges nothing.
            game.run("click UpgradeSpeed", "frames 8");
            Assert.Equal(1950, cash());
            Assert.Equal(35, carSpecs(0).speed);
            Assert.Equal("100", text("SpeedPrice"));

            game.run("click UpgradeSpeed", "frames 8");
            Assert.Equal(40, carSpecs(0).speed);
            Assert.Equal(1850, cash());
            Assert.Contains("Speed upgrade has reached its limitations.", game.run("click UpgradeSpeed", "frames 8"));
            Assert.Equal(1850, cash());

            // Ten coins are below the handling price, so the add-cash pop-up opens and both cash
            // and handling (15) stay as they were.
            setCash(10);
            game.run("click UpgradeHandling");
            Assert.NotNull(Host.Find("PopUpAddCashPanel"));
            Assert.Equal(10, cash());
            Assert.Equal(15, carSpecs(0).handling);
        }

        /// <summary>Buying a car right after switching, and a paint: own price paid, unlocked, price 0, logged; an owned car is not bought again.</summary>
        [Fact]
        public void BuyCarAndPaint()
        {
            using var game = new GameRun();
            game.toGaragePanel();
            // Cash is set to price + 100 so exactly 100 remains after the purchase; the stored
            // price then drops to 0.
            setCash(carSpecs(1).price + 100);
            string log = game.run("click NextCar", "click BuyCar");
            Assert.Equal(100, cash());
            Assert.True(carSpecs(1).isUnlocked);
            Assert.Equal(0, carSpecs(1).price);
            Assert.Contains("Analytics: Buy Audi / Price of car", log);
            Assert.Contains("Achievement unlocked: " + AchievementsManager.ACHIEVEMENT_UNLOCK_CAR_SECOND, log);

            // A second BuyCar on the owned car must log no purchase and leave cash at 100.
            string again = game.run("frames 8", "click BuyCar");
            Assert.DoesNotContain("Buy Audi", again);
            Assert.Equal(100, cash());

            game.run("click PaintTab", "click PaintSlotButton#2", "frames 8", "click BuyPaint");
            // The analytics line is written on confirm, not on BuyPaint; the paint costs 25 here
            // (100 to 75).
            Assert.Contains("Analytics: Buy Colour 2 / Tap", game.run("click ConfirmPaint", "frames 10"));
            Assert.Equal(75, cash());
            PaintSpecifications paint = CarsResourcesContainer.instance.paintDataSlots[1].paintSpecs;
            Assert.True(paint.isUnlocked);
            Assert.Equal(0, paint.price);
            Assert.False(Host.Find("PaintSlotButton#2").GetComponent<PaintButton>().lockImage.activeSelf);
        }

        /// <summary>Bars and coin bonus follow the selected car.</summary>
        [Fact]
        public void SpecsBarsAndCoinBonus()
        {
            using var game = new GameRun();
            game.toGaragePanel();
            // Car 0 is given no coin bonus and car 1 a 5% bonus, so the bonus text is hidden for
            // the first car and shown for the second.
            GameConstants.CarMultiplyerPercentage_0 = 0;
            GameConstants.CarMultiplyerPercentage_1 = 5;
            string shown = game.run("wait 1", "show");
            // Both cases fit fill = value / 120 (60 gives 0.50, 66 gives 0.55) and marker x = 160
            // × fill - 120 (-40 and -32).
            Assert.Contains("Image SpeedFill: fill 0.50 colour RGBA(0.500, 0.500, 0.000, 1.000)", shown);
            Assert.Contains("Text SpeedValue: 60", shown);
            Assert.Equal(-40f, Host.Find("SpeedMarker").transform.localPosition.x, 3);
            Assert.DoesNotContain("CoinMultiplierText", shown);

            shown = game.run("click NextCar", "wait 1", "show");
            Assert.Contains("Image SpeedFill: fill 0.55 colour RGBA(0.524, 0.476, 0.000, 1.000)", shown);
            Assert.Contains("Text SpeedValue: 66", shown);
            Assert.Equal(-32f, Host.Find("SpeedMarker").transform.localPosition.x, 3);
            Assert.Contains("Text CoinMultiplierText: EARN <size=30><color=yellow>5%</color></size> MORE COINS!", shown);
        }

        /// <summary>The garage turns by itself and against a swipe.</summary>
        [Fact]
        public void TurntableTurnsAndFollowsSwipe()
        {
            using var game = new GameRun();
            game.toGaragePanel();
            Transform garage = GarageMaster.instance.transform;
            float start = garage.eulerAngles.y;
            // Thirty frames turn the garage by about 5 degrees, close to 1/6 degree a frame.
            game.run("frames 30");
            Assert.InRange(turned(start, garage.eulerAngles.y), 4.9f, 5.1f);

            start = garage.eulerAngles.y;
            game.run("swipe 100");
            // The expected turn fits 0.5 degree per swipe unit against the swipe direction, plus
            // seven frames of the 1/6 degree automatic turn.
            Assert.InRange(turned(start, garage.eulerAngles.y), -50f + 7f / 6f - 0.1f, -50f + 7f / 6f + 0.1f);
        }

        /// <summary>Play counts are logged in buckets.</summary>
        [Fact]
        public void PurchaseLogsPlayCountBucket()
        {
            using var game = new GameRun();
            game.toGaragePanel();
            setCash(1000000);
            string log = "";
            // Each pass sets the play count, moves to the next car and buys it, so the four
            // buckets appear against four different cars in catalogue order.
            foreach (int plays in new[] { 3, 7, 55, 250 })
            {
                PlayerPrefs.SetInt("GamePlay", plays);
                log += game.run("click NextCar", "frames 8", "click BuyCar");
            }
            Assert.Contains("Analytics: Buy Audi / Gameplays / 3 / 0", log);
            Assert.Contains("Analytics: Buy BMW / Gameplays / 6 to 10 / 0", log);
            Assert.Contains("Analytics: Buy PickupTruck / Gameplays / 51 to 60 / 0", log);
            Assert.Contains("Analytics: Buy Jeep / Gameplays / >201 / 0", log);
        }

        /// <summary>Stats held between default and limit, the limit checked first.</summary>
        [Fact]
        public void CarSpecificationsClampStats()
        {
            var specs = new CarSpecifications(100, 80, 90, 30, 80, 10, 30, 80, 95, false, 500);
            Assert.Equal(80, specs.speed);
            Assert.Equal(30, specs.handling);
            Assert.Equal(80, specs.braking);
        }

        /// <summary>Short of cash: the pop-up names the shortfall; Escape does nothing; cancel re-arms it, confirm opens add-cash.</summary>
        [Fact]
        public void ShortOfCashPopUpAndBackKey()
        {
            using var game = new GameRun();
            game.toGaragePanel();
            game.run("click NextCar", "frames 8");
            // Cash is set 300 short of the selected car's price, so the message must name 300
            // coins.
            setCash(GarageMaster.instance.selectedCarPrice - 300);
            game.run("click BuyCar");
            string message = Host.Find("PopUpAddCashPanel").GetComponent<PopUpAddCash>().popUpMessageText.text;
            Assert.StartsWith("You need <size=40><color=yellow>300 coins</color></size> more", message);
            // Escape is ignored while the pop-up is open; neither the pop-up nor the garage panel
            // goes away.
            game.run("key escape");
            Assert.NotNull(Host.Find("PopUpAddCashPanel"));
            Assert.NotNull(Host.Find("NextCar"));

            // After Cancel, a new BuyCar opens the pop-up again, and Confirm swaps it for the
            // add-cash panel without unlocking the car.
            game.run("click Cancel");
            Assert.Null(Host.Find("PopUpAddCashPanel"));
            Assert.Null(Host.Find("AddCashPanel"));
            game.run("click BuyCar", "click Confirm");
            Assert.Null(Host.Find("PopUpAddCashPanel"));
            Assert.NotNull(Host.Find("AddCashPanel"));
            Assert.False(carSpecs(1).isUnlocked);
        }

        private static int cash()
        {
            return ProfileDataContainer.instance.getUserCash();
        }

        private static void setCash(int value)
        {
            // Sets cash by subtracting the difference; for a target above the current cash, the
            // amount passed to subtractCash is negative.
            ProfileDataContainer.instance.subtractCash(cash() - value);
        }

        private static string text(string name)
        {
            return Host.Find(name).GetComponent<Text>().text;
        }

        private static CarSpecifications carSpecs(int car)
        {
            return CarsResourcesContainer.instance.carsDataSlots[car].carSpecs;
        }

        private static float turned(float from, float to)
        {
            // C# % keeps the sign of the dividend, hence the +540; the result lies in [-180, 180).
            // Example: from 350 to 5 gives -345 % 360 = -345, +540 = 195, % 360 = 195, -180 = 15.
            return ((to - from) % 360f + 540f) % 360f - 180f;
        }
    }
}
