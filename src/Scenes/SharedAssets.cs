/*
 * Fills eight static container fields, each with a ScriptableObject made by its own private
 * builder, then gathers them into one array. The catalogue arrays and constants set the counts and
 * prices: 29 cars, three wheel sets, nine paints and four traffic cars. The settings, UI and cars
 * builders compose their prefab objects from SceneKit helpers. Every field stays null until build
 * runs, and a second call replaces all of them with new instances.
 */
using System.Collections.Generic;
using Assets.Source.DataControl.AudioData;
using Assets.Source.DataControl.Base;
using Assets.Source.DataControl.CarsData.Components;
using Assets.Source.DataControl.GameData;
using Assets.Source.DataControl.GamePreferences;
using Assets.Source.DataControl.Profile;
using Assets.Source.DataControl.SettingsData;
using Assets.Source.DataControl.Traffic;
using Assets.Source.DataControl.UI;
using Assets.Source.DataControl.VehiclesData;
using Assets.Source.GarageSystem.Components;
using Assets.Source.InputControl.Base;
using Assets.Source.InputControl.Components;
using Assets.Source.InputSystem.Components;
using Assets.Source.UI;
using Assets.Source.UI.Components;
using Assets.Source.Vehicles.Components;
using Assets.Source.Vehicles.TrafficCars;
using UnityEngine;
using UnityEngine.UI;

namespace Scenes
{
    /// <summary>
    /// The assets kept across scenes: the eight data containers and the prefabs and clips they
    /// hold. Program builds them once through Host.BuildAssets, so every object made here is a
    /// prefab; the data master in loadingMenu starts the containers.
    /// </summary>
    public static class SharedAssets
    {
        #region Assets

        /// <summary>
        /// Set only by build; readers that run before it see null.
        /// </summary>
        public static SettingsDataContainer settingsData;
        public static GameDataContainer gameData;
        public static ProfileDataContainer profileData;
        public static UiDataContainer uiData;
        public static GamePrefsContainer gamePrefs;
        public static TrafficResourcesContainer trafficResources;
        public static CarsResourcesContainer carsResources;
        public static AudioDataContainer audioData;

        /// <summary>All eight, in the order above.</summary>
        public static BaseDataContainer[] containers;

        #endregion

        #region Catalogue

        /// <summary>Car i is the car that the analytics chains of UiMaster name for index i.</summary>
        private static readonly string[] carNames =
        {
            "Cooper", "Audi", "BMW", "PickupTruck", "Jeep", "Mustang", "DodgeViper", "Lamborghini",
            "Bugatti", "ShelbyKRPro", "Nissan370Z", "BMWM3E92", "AudiR8V10", "MuscleCarCeptreZZ650",
            "NissanGTR", "ToyoGT86RB", "RamSRT10", "ZonvordWraith", "KoenigAgera", "VetteStingray",
            "BMWM3E92GTRS", "Charger1969", "BMWZ4CAB", "MercedesMBSLS", "MCLaren12C", "FerrariF458",
            "FordSVTRaptor", "CamaroZLR", "Hummer_PF"
        };

        /// <summary>"Colour 1" to "Colour 9"; the garage picks random paints among nine.</summary>
        private static readonly Color[] paintColors =
        {
            Color.white, Color.red, Color.blue, Color.green, Color.yellow, Color.black,
            new Color(1f, 0.5f, 0f, 1f), new Color(0.5f, 0f, 0.5f, 1f), Color.grey
        };

        /// <summary>
        /// Three wheel slots, priced 0, 25 and 50 by the itemCost rule.
        /// </summary>
        private const int wheelSetsCount = 3;

        /// <summary>
        /// One traffic prefab is made for each name, in this order, so adding a name adds a traffic
        /// car.
        /// </summary>
        private static readonly string[] trafficCarNames = { "Hatchback", "Sedan", "Van", "Truck" };

        /// <summary>Points one upgrade adds; every stat limit lies whole steps above its default.</summary>
        private const ushort upgradeStep = 5;

        /// <summary>Price of every paint but the first; wheel set i costs this times i.</summary>
        private const ushort itemCost = 25;

        #endregion

        #region PublicMethods

        /// <summary>
        /// The builders do not read one another's results, so their order here does not matter. The
        /// order of the array below does matter, because it is the order given for containers.
        /// </summary>
        public static void build()
        {
            settingsData = buildSettingsData();
            gameData = buildGameData();
            profileData = buildProfileData();
            uiData = buildUiData();
            gamePrefs = buildGamePrefs();
            trafficResources = buildTrafficResources();
            carsResources = buildCarsResources();
            audioData = buildAudioData();

            // Built only after every field is set, so none of its eight entries is null.
            containers = new BaseDataContainer[]
            {
                settingsData, gameData, profileData, uiData, gamePrefs, trafficResources, carsResources, audioData
            };
        }

        #endregion

        #region Containers

        private static SettingsDataContainer buildSettingsData()
        {
            SettingsDataContainer settings = ScriptableObject.CreateInstance<SettingsDataContainer>();
            // The game starts on tilt steering. The accelerometer controls built below therefore
            // have no steer buttons, and the buttons scheme has them.
            settings.inputType = SettingsDataContainer.INPUT_TYPE.TILT;
            settings.QualityLevel = SettingsDataContainer.QUALITY_LEVEL.HIGH;
            settings.musicVolume = 1f;
            settings.soundEffectsVolume = 1f;
            settings.tiltDelay = 0.1f;
            settings.buttonsSensitivity = 2f;
            settings.accelerometerControls = buildControls<AccelerometerControls>("AccelerometerControls", false);
            // Each scheme gets its own panel object with its own UIButtons, so neither shares a
            // button with the other.
            settings.buttonsControls = buildControls<ButtonsControls>("ButtonsControls", true);
            return settings;
        }

        private static GameDataContainer buildGameData()
        {
            GameDataContainer game = ScriptableObject.CreateInstance<GameDataContainer>();
            game.garageType = GameDataContainer.GARAGE_TYPE.START;
            game.gameType = GameDataContainer.GAME_TYPE.ONE_WAY;
            game.worldType = GameDataContainer.WORLD_TYPE.WORLD_DELHI;
            game.spawnDelayTimer = 1f;
            // The pool holds eight cars, while trafficResources holds four prefab types.
            game.trafficPoolSize = 8;
            // In the units of the player's carDashboard.actualRealSpeed.
            game.startSpawnSpeed = 20f;
            return game;
        }

        private static ProfileDataContainer buildProfileData()
        {
            ProfileDataContainer profile = ScriptableObject.CreateInstance<ProfileDataContainer>();
            // Enough for car 1 (CarCost_1 = 1500) but not for car 2 (CarCost_2 = 3000).
            profile.startCash = 2000;
            return profile;
        }

        private static UiDataContainer buildUiData()
        {
            UiDataContainer ui = ScriptableObject.CreateInstance<UiDataContainer>();
            ui.paintSlotButton = buildPaintSlotButton();
            ui.popUpAddCashPanel = buildPopUpAddCashPanel();
            return ui;
        }

        private static GamePrefsContainer buildGamePrefs()
        {
            GamePrefsContainer prefs = ScriptableObject.CreateInstance<GamePrefsContainer>();
            // Each upgrade adds the same step that sets the car stat limits. Car 0 thus runs speed
            // 20 to 40 in four upgrades, handling 15 to 40 in five, and braking 10 to 40 in six.
            prefs.upgradePercentage = upgradeStep;
            prefs.startUpgradePrice = 50;
            return prefs;
        }

        private static TrafficResourcesContainer buildTrafficResources()
        {
            TrafficResourcesContainer traffic = ScriptableObject.CreateInstance<TrafficResourcesContainer>();
            traffic.trafficCars = new List<TrafficCar>();

            foreach (string trafficCarName in trafficCarNames)
            {
                GameObject car = new GameObject(trafficCarName);
                car.AddComponent<MeshRenderer>();
                // The collider is 2 wide, 1.5 high and 4.5 long, on an object that has a renderer
                // but no mesh.
                car.AddComponent<BoxCollider>().size = new Vector3(2f, 1.5f, 4.5f);
                traffic.trafficCars.Add(car.AddComponent<TrafficCar>());
            }

            return traffic;
        }

        /// <summary>
        /// Car 0, paint 0 and wheel set 0 are unlocked and free; the rest are locked, priced as
        /// resetContainer prices them.
        /// </summary>
        private static CarsResourcesContainer buildCarsResources()
        {
            CarsResourcesContainer cars = ScriptableObject.CreateInstance<CarsResourcesContainer>();

            // The array length comes from carNames, so car slot i and carNames[i] always match.
            cars.carsDataSlots = new CarDataSlot[carNames.Length];
            for (int i = 0; i < carNames.Length; i++)
            {
                // Defaults rise by 2 a car; the limits stay at or under 100 (96 for the last car).
                ushort speed = (ushort)(20 + 2 * i);
                ushort handling = (ushort)(15 + 2 * i);
                ushort braking = (ushort)(10 + 2 * i);

                CarDataSlot slot = new CarDataSlot();
                slot.slotName = carNames[i];
                slot.carObject = new CarObject();
                slot.carObject.garageCarPrefab = buildGarageCar(carNames[i]);
                // Each stat passes its default, its limit, and then its default again. Only i == 0
                // unlocks a car, and the price for index i comes from GameConstants.GetCarValues.
                slot.carSpecs = new CarSpecifications(speed, (ushort)(speed + 4 * upgradeStep), speed,
                                                      handling, (ushort)(handling + 5 * upgradeStep), handling,
                                                      braking, (ushort)(braking + 6 * upgradeStep), braking,
                                                      i == 0, (ushort)GameConstants.GetCarValues(i));
                cars.carsDataSlots[i] = slot;
            }

            // The count comes from wheelSetsCount, not from an array, so nothing else needs to
            // change to add a set.
            cars.wheelsDataSlots = new WheelDataSlot[wheelSetsCount];
            for (int i = 0; i < wheelSetsCount; i++)
            {
                WheelDataSlot slot = new WheelDataSlot();
                slot.slotName = "Wheels " + (i + 1);
                slot.wheelObject = new WheelObjects();
                // The wheel prefab is a named object with an empty MeshRenderer and nothing else.
                slot.wheelObject.garageWheelPrefab = new GameObject(slot.slotName);
                slot.wheelObject.garageWheelPrefab.AddComponent<MeshRenderer>();
                // Set i is unlocked only when i is 0. The price is itemCost times i, so "Wheels 3"
                // (i = 2) costs 50.
                slot.wheelSpecs = new WheelSpecifications(i == 0, (ushort)(itemCost * i));
                cars.wheelsDataSlots[i] = slot;
            }

            // The slot count follows paintColors, and slot names run "Colour 1" to "Colour 9" to
            // match.
            cars.paintDataSlots = new PaintDataSlot[paintColors.Length];
            for (int i = 0; i < paintColors.Length; i++)
            {
                PaintDataSlot slot = new PaintDataSlot();
                slot.slotName = "Colour " + (i + 1);
                slot.paintObject = new PaintObject();
                slot.paintObject.garagePaintPrefab = new GameObject(slot.slotName);
                // The colour is stored twice, on the prefab's GaragePaint and on the slot, and
                // both take the same paintColors entry.
                slot.paintObject.garagePaintPrefab.AddComponent<GaragePaint>().paintColor = paintColors[i];
                slot.paintObject.garagePaintColor = paintColors[i];
                // Only the first paint is free and unlocked; "Colour 2" to "Colour 9" each cost
                // 25.
                slot.paintSpecs = new PaintSpecifications(i == 0, (ushort)(i == 0 ? 0 : itemCost));
                cars.paintDataSlots[i] = slot;
            }

            // Every cars slot and catalogue array is filled before this module is attached and the
            // container is returned.
            cars.vehicleCreator = new VehicleCreatorModule();
            return cars;
        }

        /// <summary>
        /// Silent clips; only their lengths matter, so the players move on when a track ends.
        /// </summary>
        private static AudioDataContainer buildAudioData()
        {
            AudioDataContainer audio = ScriptableObject.CreateInstance<AudioDataContainer>();
            // The three tracks in each list last 5, 6 and 7 seconds, that is 220500, 264600 and
            // 308700 samples at 44100 Hz.
            audio.menuMusicClips = new AudioClip[] { clip("Menu Track 1", 5f), clip("Menu Track 2", 6f), clip("Menu Track 3", 7f) };
            audio.raceMusicClips = new AudioClip[] { clip("Race Track 1", 5f), clip("Race Track 2", 6f), clip("Race Track 3", 7f) };
            // These one-shot sounds use the same silent-clip helper, at 1 s and 0.5 s.
            audio.purchaseSound = clip("Purchase", 1f);
            audio.buttonClickSound = clip("Click", 0.5f);
            audio.upgradeClickSound = clip("Upgrade", 1f);
            return audio;
        }

        #endregion

        #region Prefabs

        /// <summary>
        /// Left and Right only for the buttons scheme; tilt steers with the device.
        /// </summary>
        private static T buildControls<T>(string name, bool hasSteerButtons) where T : BaseControlsContainer
        {
            // The panel gives the controls object a RectTransform, and every button below is made
            // as its child.
            T controls = SceneKit.panel(name, null, true).AddComponent<T>();

            if (hasSteerButtons)
            {
                // The steer buttons are set only for the buttons scheme. In the tilt scheme these
                // two fields keep whatever value T gives them.
                controls.steerLeftButton = controlButton("Left", controls.transform);
                controls.steerRightButton = controlButton("Right", controls.transform);
            }

            // Both schemes get gas, brake and horn buttons, so those three fields are always
            // filled.
            controls.gasButton = controlButton("Gas", controls.transform);
            controls.brakeButton = controlButton("Brake", controls.transform);
            controls.hornButton = controlButton("Horn", controls.transform);
            return controls;
        }

        private static UIButton controlButton(string name, Transform parent)
        {
            // Each control is an Image object that carries a UIButton rather than a Button, so it
            // has no onClick listener list from SceneKit.
            return SceneKit.image(name, parent).gameObject.AddComponent<UIButton>();
        }

        private static GameObject buildPaintSlotButton()
        {
            // The prefab has no parent and no click listener; the PaintButton below holds its
            // paint and lock images.
            Button slotButton = SceneKit.button("PaintSlotButton", null, null);
            PaintButton paintButton = slotButton.gameObject.AddComponent<PaintButton>();
            paintButton.paintImage = SceneKit.image("Paint", slotButton.transform);
            // The lock is kept as a GameObject rather than an Image.
            paintButton.lockImage = SceneKit.image("Lock", slotButton.transform).gameObject;
            return slotButton.gameObject;
        }

        private static GameObject buildPopUpAddCashPanel()
        {
            // The pop-up is made active, and nothing here hides it.
            GameObject popUp = SceneKit.panel("PopUpAddCashPanel", null, true);
            PopUpAddCash popUpAddCash = popUp.AddComponent<PopUpAddCash>();
            // The message starts empty.
            popUpAddCash.popUpMessageText = SceneKit.text("Message", popUp.transform, string.Empty);
            popUpAddCash.confirmButton = SceneKit.button("Confirm", popUp.transform, null);
            // Confirm and Cancel each get a reference to the pop-up panel that holds them.
            popUpAddCash.confirmButton.gameObject.AddComponent<ConfirmButton>().popUpPanel = popUp;
            // The Cancel button is not stored on PopUpAddCash and is reached only through its own
            // CancelButton.
            SceneKit.button("Cancel", popUp.transform, null).gameObject.AddComponent<CancelButton>().popUpPanel = popUp;
            return popUp;
        }

        private static GameObject buildGarageCar(string name)
        {
            // The root is a plain object. Body, Parts and the four wheel points hang under it.
            GameObject car = new GameObject(name);
            GarageCar garageCar = car.AddComponent<GarageCar>();
            // Body gets a MeshRenderer with no mesh set here.
            garageCar.bodyMeshObject = SceneKit.add<MeshRenderer>("Body", car.transform);
            garageCar.partsParentTransform = SceneKit.node("Parts", car.transform).transform;
            // Wheel points sit 0.8 to each side and 1.3 to the front and back, at height 0.35.
            garageCar.wheelsAnchors = SceneKit.wheelsAnchors(car.transform, 0.8f, 1.3f);
            return car;
        }

        /// <summary>
        /// A silent mono clip of the given length at 44.1 kHz.
        /// </summary>
        private static AudioClip clip(string name, float seconds)
        {
            // The sample count is cut to an int, so 0.5 s gives 22050 samples and a length of
            // exactly 0.5.
            return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
        }

        #endregion
    }
}
