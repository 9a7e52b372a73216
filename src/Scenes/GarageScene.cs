/*
 * Builds the garage scene's objects through SceneKit and wires each button to the components that
 * act on it. build creates the scene services and a root panel carrying UiMaster, then the hidden
 * location, game-type and garage panels; the private builders fill these panels and hand back the
 * components, which build then stores on UiMaster and on the back-button script. The button
 * lambdas do the navigation themselves: a city button leads to the game-type panel, and a
 * game-type button opens the garage on the paint tab. The tab panels are children of the garage
 * panel and are switched by showTab, which the tab buttons and the game-type buttons share.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Assets.Source.Audio.Components;
using Assets.Source.DataControl.GameData;
using Assets.Source.DataControl.VehiclesData;
using Assets.Source.Game.Scenes;
using Assets.Source.GarageSystem;
using Assets.Source.UI;
using Assets.Source.UI.Base;
using Assets.Source.UI.Components;
using Assets.Source.UI.Master;

namespace Scenes
{
    /// <summary>
    /// The garage scene: choice of city and game type, then the car with its paint, wheels,
    /// upgrades and specs, the purchases, and the start of the race. The location, game-type and
    /// garage panels are built hidden: UiMaster.loadPanels shows the one the garage type asks for.
    /// The paint, wheels and upgrades panels are built hidden too, since enabling them resets the
    /// garage's selections, which needs GarageMaster.Start to have run.
    /// </summary>
    public static class GarageScene
    {
        #region PublicMethods

        /// <summary>
        /// Scene services come first and have no parent; the AudioPlayer is given the
        /// menu-and-garage player type and told to play.
        /// </summary>
        public static void build()
        {
            SceneKit.add<GarageMaster>("Garage", null);
            SceneKit.add<ScenesMaster>("ScenesMaster", null);
            AudioPlayer audioPlayer = SceneKit.add<AudioPlayer>("AudioPlayer", null);
            audioPlayer.playerType = AudioPlayer.PLAYER_TYPE.MENU_GARAGE;
            audioPlayer.play = true;
            SceneKit.add<AudioObject>("AudioObject", null);

            // Root is built active, so the children's own active flags alone decide what shows;
            // UiMaster is added here but gets its panel references only at the end of build, once
            // every panel exists.
            GameObject root = SceneKit.panel("Root", null, true);
            UiMaster uiMaster = root.AddComponent<UiMaster>();

            GameObject locationPanel = SceneKit.panel("LocationPanel", root.transform, false);
            GameObject gameTypePanel = SceneKit.panel("GameTypePanel", root.transform, false);
            GameObject garagePanel = SceneKit.panel("GaragePanel", root.transform, false);

            // The location panel's buttons need the game-type panel, which is why both panels are
            // created before either is filled.
            buildLocationPanel(locationPanel, gameTypePanel);

            // Car choice.
            SceneKit.button("NextCar", garagePanel.transform, () => uiMaster.switchCar(1));
            // The step is +1 for next and -1 for previous; both go through UiMaster.switchCar.
            SceneKit.button("PrevCar", garagePanel.transform, () => uiMaster.switchCar(-1));

            // Tabs and their panels.
            PaintPanel paintPanel = SceneKit.panel("PaintPanel", garagePanel.transform, false).AddComponent<PaintPanel>();
            // The paint panel above gets no children here, while the wheels and upgrades builders
            // add their buttons; all three start hidden.
            WheelsPanel wheelsPanel = buildWheelsPanel(garagePanel.transform);
            UpgradesPanel upgradesPanel = buildUpgradesPanel(garagePanel.transform);
            // The tab and game-type lambdas all capture this array, and its order matters:
            // buildGameTypePanel opens tabs[0], the paint panel.
            GameObject[] tabs = { paintPanel.gameObject, wheelsPanel.gameObject, upgradesPanel.gameObject };
            SceneKit.button("PaintTab", garagePanel.transform, () => showTab(tabs, paintPanel.gameObject));
            SceneKit.button("WheelsTab", garagePanel.transform, () => showTab(tabs, wheelsPanel.gameObject));
            SceneKit.button("UpgradesTab", garagePanel.transform, () => showTab(tabs, upgradesPanel.gameObject));
            // Called only after the tabs exist, because its buttons capture the array.
            buildGameTypePanel(gameTypePanel, garagePanel, tabs);

            // The specs bars are built active inside the garage panel, so they show whenever the
            // garage does, whichever tab is open.
            buildSpecsBarPanel(garagePanel.transform);

            // Purchases.
            BuyCarButton buyCarButton = SceneKit.button("BuyCar", garagePanel.transform, null).gameObject.AddComponent<BuyCarButton>();
            buyCarButton.priceText = SceneKit.text("CarPrice", buyCarButton.transform, "0");

            // The pop-up is built before its opening button so that the lambda can capture it.
            PopUpPanel popUpPanel = buildPaintPopUp(garagePanel.transform);
            // The paint index is read at tap time, not at build time, so the pop-up describes
            // whichever paint is selected at that moment.
            SceneKit.button("BuyPaint", garagePanel.transform, () => {
                popUpPanel.gameObject.SetActive(true);
                popUpPanel.setPanelData(CarsResourcesContainer.instance.paintDataSlots[GarageMaster.instance.paintSelectionIndex].paintSpecs);
            });

            SceneKit.button("StartRace", garagePanel.transform, () => uiMaster.startGame());

            // The add-cash panel hangs off the root and not the garage panel, so hiding the garage
            // panel does not hide it; its close button only hides it.
            GameObject addCashPanel = SceneKit.panel("AddCashPanel", root.transform, false);
            addCashPanel.AddComponent<AddCashPanel>();
            SceneKit.button("CloseAddCash", addCashPanel.transform, () => addCashPanel.SetActive(false));

            uiMaster.rootPanel = root;
            uiMaster.garagePanel = garagePanel;
            uiMaster.gameTypePanel = gameTypePanel;
            uiMaster.locationPanel = locationPanel;
            uiMaster.paintPanel = paintPanel.gameObject;
            // Holds the three tab components and the add-cash component; the last is fetched back
            // with GetComponent because only its GameObject was kept.
            uiMaster.panels = new List<BasePanel> {
                paintPanel, wheelsPanel, upgradesPanel, addCashPanel.GetComponent<AddCashPanel>() };

            // The back-button script has no parent and receives all four panels, the add-cash one
            // included.
            GarageBackButtonScript backButton = SceneKit.add<GarageBackButtonScript>("BackButton", null);
            backButton.locationPanel = locationPanel;
            backButton.gameTypePanel = gameTypePanel;
            backButton.garagePanel = garagePanel;
            backButton.addCashPanel = addCashPanel;
        }

        #endregion

        #region PrivateMethods

        /// <summary>
        /// Each city button chooses its city, then leaves for the game-type panel.
        /// </summary>
        private static void buildLocationPanel(GameObject locationPanel, GameObject gameTypePanel)
        {
            // names and choices run in parallel: index i of each must be the same city, and both
            // hold seven entries.
            LocationPanel location = locationPanel.AddComponent<LocationPanel>();
            string[] names = { "Delhi", "Mumbai", "Bengaluru", "Chennai", "Kolkata", "Pune", "Hyderabad" };
            UnityAction[] choices = {
                location.chooseLocationWorldDelhi, location.chooseLocationWorldMumbai,
                location.chooseLocationWorldBangalore, location.chooseLocationWorldChennai,
                location.chooseLocationWorldKolkata, location.chooseLocationWorldPune,
                location.chooseLocationWorldHyderabad };

            for (int i = 0; i < names.Length; i++)
            {
                // A copy is taken on each pass because a for loop has one shared i; a lambda
                // reading choices[i] would see i equal to 7 after the loop and index past the end.
                UnityAction choose = choices[i];
                // choose runs first, while the location panel is still active, and only then is
                // that panel swapped for the game-type one.
                SceneKit.button(names[i], locationPanel.transform, () => {
                    choose();
                    locationPanel.SetActive(false);
                    gameTypePanel.SetActive(true);
                });
            }

            // The achievements button sits on the location panel but does not leave it.
            SceneKit.button("Achievements", locationPanel.transform, location.ShowAchivement);
        }

        /// <summary>
        /// Each mode opens the garage on the paint tab, as UiMaster.loadPanels does, which resets
        /// the selections to the saved car and paint.
        /// </summary>
        private static void buildGameTypePanel(GameObject gameTypePanel, GameObject garagePanel, GameObject[] tabs)
        {
            // names and types run in parallel: OneWay goes with ONE_WAY and TwoWay with TWO_WAYS.
            string[] names = { "OneWay", "TwoWay" };
            GameDataContainer.GAME_TYPE[] types = { GameDataContainer.GAME_TYPE.ONE_WAY, GameDataContainer.GAME_TYPE.TWO_WAYS };

            for (int i = 0; i < names.Length; i++)
            {
                // Copied on each pass for the same reason as in the city loop: a lambda reading
                // types[i] would see i equal to 2 after the loop.
                GameDataContainer.GAME_TYPE type = types[i];
                SceneKit.button(names[i], gameTypePanel.transform, () => {
                    // The tab is switched while the garage panel is still hidden, so no tab is
                    // active in the hierarchy until the last step; activating the garage panel
                    // then enables only the paint panel, because the others have just been hidden.
                    GameDataContainer.instance.gameType = type;
                    gameTypePanel.SetActive(false);
                    showTab(tabs, tabs[0]);
                    garagePanel.SetActive(true);
                });
            }
        }

        /// <summary>
        /// One button a wheel set of the catalogue.
        /// </summary>
        private static WheelsPanel buildWheelsPanel(Transform parent)
        {
            // The button count follows the catalogue: zero wheel sets give an empty panel, and
            // three give Wheels1, Wheels2 and Wheels3 with indices 0 to 2.
            WheelsPanel wheelsPanel = SceneKit.panel("WheelsPanel", parent, false).AddComponent<WheelsPanel>();
            int count = SharedAssets.carsResources.wheelsDataSlots.Length;
            for (int i = 0; i < count; i++)
            {
                WheelButton wheelButton = SceneKit.button("Wheels" + (i + 1), wheelsPanel.transform, null).gameObject.AddComponent<WheelButton>();
                // The byte cast keeps only the low eight bits, so indices stay distinct only up to
                // 256 wheel sets; a 257th set would get index 0.
                wheelButton.wheelIndex = (byte)i;
            }
            return wheelsPanel;
        }

        private static UpgradesPanel buildUpgradesPanel(Transform parent)
        {
            // Each upgrade type gets one button, and each button gets its own price text as a
            // child.
            UpgradesPanel upgradesPanel = SceneKit.panel("UpgradesPanel", parent, false).AddComponent<UpgradesPanel>();
            upgradeButton("UpgradeSpeed", "SpeedPrice", UpgradeButton.UPGRADE_TYPE.SPEED, upgradesPanel.transform);
            upgradeButton("UpgradeHandling", "HandlingPrice", UpgradeButton.UPGRADE_TYPE.HANDLING, upgradesPanel.transform);
            upgradeButton("UpgradeBraking", "BrakingPrice", UpgradeButton.UPGRADE_TYPE.BRAKING, upgradesPanel.transform);
            return upgradesPanel;
        }

        private static void upgradeButton(string name, string priceName, UpgradeButton.UPGRADE_TYPE type, Transform parent)
        {
            // The UpgradeButton component shares the Button's GameObject, and its price text is
            // created as a child named by priceName, starting at "0".
            UpgradeButton button = SceneKit.button(name, parent, null).gameObject.AddComponent<UpgradeButton>();
            button.upgradeType = type;
            button.priceText = SceneKit.text(priceName, button.transform, "0");
        }

        private static void buildSpecsBarPanel(Transform parent)
        {
            // Unlike the tab panels, the specs panel is active from the start; it holds three bars
            // of the same shape, each a parent rect with a fill image, a marker image and a value
            // text, in that order.
            SpecsBarPanel specs = SceneKit.panel("SpecsBarPanel", parent, true).AddComponent<SpecsBarPanel>();

            specs.speedBarParent = barParent("SpeedBar", specs.transform);
            specs.speedBarFillImage = SceneKit.image("SpeedFill", specs.speedBarParent);
            specs.speedBarMarkerImage = SceneKit.image("SpeedMarker", specs.speedBarParent);
            specs.speedBarValueText = SceneKit.text("SpeedValue", specs.speedBarParent, "0");

            specs.handlingBarParent = barParent("HandlingBar", specs.transform);
            specs.handlingBarFillImage = SceneKit.image("HandlingFill", specs.handlingBarParent);
            specs.handlingBarMarkerImage = SceneKit.image("HandlingMarker", specs.handlingBarParent);
            specs.handlingBarValueText = SceneKit.text("HandlingValue", specs.handlingBarParent, "0");

            specs.brakingBarParent = barParent("BrakingBar", specs.transform);
            specs.brakingBarFillImage = SceneKit.image("BrakingFill", specs.brakingBarParent);
            specs.brakingBarMarkerImage = SceneKit.image("BrakingMarker", specs.brakingBarParent);
            specs.brakingBarValueText = SceneKit.text("BrakingValue", specs.brakingBarParent, "0");

            // The coin-multiplier holder is an active panel with an empty text inside it.
            specs.CoinMultiplierOver = SceneKit.panel("CoinMultiplierOver", specs.transform, true);
            specs.CoinMultiplierText = SceneKit.text("CoinMultiplierText", specs.CoinMultiplierOver.transform, "");
        }

        /// <summary>
        /// The marker's place along the bar is worked out from the bar's width.
        /// </summary>
        private static RectTransform barParent(string name, Transform parent)
        {
            // sizeDelta is the size beyond the distance between the anchors, so the bar measures
            // 400 by 20 only if SceneKit.panel leaves the anchors meeting at one point.
            RectTransform bar = SceneKit.panel(name, parent, true).GetComponent<RectTransform>();
            bar.sizeDelta = new Vector2(400f, 20f);
            return bar;
        }

        /// <summary>
        /// The paint purchase pop-up: its confirm is the paint BuyButton, and both of its buttons
        /// close it. The receivers of a tap are chosen before any runs, so the BuyButton still
        /// gets the confirm's tap after the Button's listener has hidden the pop-up.
        /// </summary>
        private static PopUpPanel buildPaintPopUp(Transform parent)
        {
            // Built hidden; only the BuyPaint button shows it.
            GameObject popUp = SceneKit.panel("PaintPopUp", parent, false);
            PopUpPanel popUpPanel = popUp.AddComponent<PopUpPanel>();
            popUpPanel.popUpMessageText = SceneKit.text("PopUpMessage", popUp.transform, "");

            popUpPanel.confirmButton = SceneKit.button("ConfirmPaint", popUp.transform, () => popUp.SetActive(false));
            BuyButton buyButton = popUpPanel.confirmButton.gameObject.AddComponent<BuyButton>();
            // The paint price text is a child of the confirm button and starts at "0".
            buyButton.priceText = SceneKit.text("PaintPrice", buyButton.transform, "0");

            SceneKit.button("CancelPaint", popUp.transform, () => popUp.SetActive(false));
            return popUpPanel;
        }

        /// <summary>
        /// The others are hidden first, so only the shown panel reports its enabling.
        /// </summary>
        private static void showTab(GameObject[] tabs, GameObject shown)
        {
            // The comparison is by reference: if shown is not one of the tabs, every tab is hidden
            // and shown is still activated.
            foreach (GameObject tab in tabs)
            {
                if (tab != shown)
                {
                    tab.SetActive(false);
                }
            }
            shown.SetActive(true);
        }

        #endregion
    }
}
