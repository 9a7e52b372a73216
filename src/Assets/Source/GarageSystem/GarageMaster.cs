using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.Source.UI.Components;
using Assets.Source.DataControl.CarsData.Components;
using Assets.Source.GarageSystem.Components;

namespace Assets.Source.GarageSystem
{
    public class GarageMaster : MonoBehaviour, Utilities.IMessaging, Utilities.ISingleton
    {
        //Create singleton.
        public static GarageMaster instance;
        //Garage system modules.
        public GarageSpawner garageSpawner;
        /// <summary>
        /// Created in Start; any value set in the inspector is overwritten.
        /// </summary>
        public GarageSynchronizer garageSync;
        public GarageMerchant garageMerchant;
        public SwipeHandler swipeHandler;
        //GameObjects parents containers.
        GameObject carsParent;
        GameObject paintsParent;
        //All spawned cars go here.
        [HideInInspector] public List<GarageCar> garageCars = new List<GarageCar>();
        //All spawned paints go here.
        private List<GaragePaint> paintsObjects = new List<GaragePaint>();
        //Header.
        [Header("Selections Indices")]
        //Current car index.
        [ShowOnly] public byte carSelectionIndex;
        //Current wheels.
        [ShowOnly] public byte wheelsSelectionIndex;
        //Current paint.
        [ShowOnly] public byte paintSelectionIndex;
        //Lock checks.
        [Header("Locked items")]
        //Is current car unlocked.
        [ShowOnly] public bool isCurrentCarUnlocked;
        //Is current wheels unlocked.
        [ShowOnly] public bool isCurrentWheelPackUnlocked;
        //Is current paint unlocked.
        [ShowOnly] public bool isCurrentPaintUnlocked;
        //Car stats on the panel.
        [Header("Selected car specifications")]
        //Speed.
        [ShowOnly] public ushort speed;
        //Handling.
        [ShowOnly] public ushort handling;
        //Braking.
        [ShowOnly] public ushort braking;
        //Speed max value.
        [ShowOnly] public ushort speedLimitVal;
        //Handling max value.
        [ShowOnly] public ushort handlingLimitVal;
        //Braking max value.
        [ShowOnly] public ushort brakingLimitVal;
        //Pricing.
        [Header("Selected car upgrades prices")]
        //Speed upgrade price.
        [ShowOnly] public ushort speedUpgradePrice;
        //Handling upgrade price.
        [ShowOnly] public ushort handlingUpgradePrice;
        //Braking upgrade price.
        [ShowOnly] public ushort brakingUpgradePrice;
        //Full upgrades check.
        [Header("Full upgrades")]
        //Is speed upgrade full.
        [ShowOnly] public bool isCurrentSpeedUpgradeFull;
        //Is handling upgrade full.
        [ShowOnly] public bool isCurrentHandlingUpgradeFull;
        //Is braking upgrade full.
        [ShowOnly] public bool isCurrentBrakingUpgradeFull;
        //Items prices.
        [Header("Selected items prices")]
        //Selected car price.
        [ShowOnly] public ushort selectedCarPrice;
        //Selected wheels private pack price.
        [ShowOnly] public ushort selectedWheelPrice;
        //Selected paint price.
        [ShowOnly] public ushort selectedPaintPrice;
        
        //Counter for the updating module.
        int counter;
        //Max counter value.
        int counterMax = 7;

        public void Awake()
        {
            // Runs in Awake so the instance is set before any Start reads it.
            singleton();
        }

        public void OnEnable()
        {
            // Subscriptions pair with OnDisable so static events do not call into a disabled
            // garage.
            subscribe();
        }

        public void OnDisable()
        {
            unsubscribe();
            // The merchant's finalizer never runs while the buy events hold it.
            if (garageMerchant != null) garageMerchant.unsubscribe();
        }

        // Use this for initialization
        public void Start ()
        {
            // Modules must exist before the spawner is used. Parents must exist before cars and
            // paints are parented under them.
            createGarageModules();
            //Parent objects should be created first.
            createParentObjects();
            //Spawn garage cars and retrieve models to a list.
            createCars();
            //Attach the rotator module to the garage system master.
            createRotator();
            //Spawn paints and retrieve models to a list.
            createPaints();
            //Reset garage counter.
            initializeCounter();
        }

        public void Update ()
        {
            // Order matters here. Selections clamp the indices first, so the later steps index
            // lists with in-range values. Lock checks read state written by the previous frame's
            // sync.
            updateSelections();
            updateLockChecks();
            synchronizeGarage();
            // Hands the current car, wheels, paint and stats to the vehicle creator every frame,
            // so the race receives whatever is on screen.
            updateCreatedComposition(garageSync, carSelectionIndex, wheelsSelectionIndex, paintSelectionIndex);
        }

        void createGarageModules()
        {
            // These plain objects replace whatever the inspector fields held.
            garageSpawner = new GarageSpawner();
            garageSync = new GarageSynchronizer();
            garageMerchant = new GarageMerchant();
            swipeHandler = new SwipeHandler();
        }

        void createParentObjects()
        {
            carsParent = new GameObject("CarsParent");
            carsParent.transform.parent = transform;
            paintsParent = new GameObject("PaintsParent");
            paintsParent.transform.parent = transform;
        }

        void createCars()
        {
            garageCars = garageSpawner.createBodiesObject(carsParent.transform);
        }

        void createPaints()
        {
            paintsObjects = garageSpawner.createPaintsObjects(paintsParent.transform);
        }

        void createRotator()
        {
            // Added to this object, the same transform that swiping rotates.
            gameObject.AddComponent<GarageRotator>();
        }

        /// <summary>
        /// Starts at the max, so the first refresh waits a full cycle.
        /// </summary>
        void initializeCounter() { counter = counterMax; }

        void updateSelections()
        {
            //Update cars selection.
            updateCarSelection(ref carSelectionIndex, garageCars);
            //Update wheels selection.
            updateWheelsSelection(ref wheelsSelectionIndex, garageCars);
            //Update paint selection.
            updatePaintSelection(ref paintSelectionIndex, paintsObjects);
            //Set paint.
            updateCarPaint(carSelectionIndex, paintSelectionIndex);

            // Specs, full flags and prices refresh only every counterMax (7) frames. The counter
            // starts at the max, so the first refresh comes on the seventh Update.
            counter--;
            if (counter <= 0)
            {
                counter = counterMax;
                //Update infos panel.
                updateSelectionSpecsInterface(carSelectionIndex,
                    ref speed, ref handling, ref braking, ref speedLimitVal, ref handlingLimitVal, ref brakingLimitVal);

                //Check adopted speed upgrade.
                getSpeedUpgradeFull(ref isCurrentSpeedUpgradeFull);
                //Check adopted handling upgrade.
                getHandlingUpgradeFull(ref isCurrentHandlingUpgradeFull);
                //Check adopted braking upgrade.
                getBrakingUpgradeFull(ref isCurrentBrakingUpgradeFull);

                updatePricing();
            }

            updateSwipeRotation();
        }

        void updateSwipeRotation()
        {
            // A local copy is made because rotateObject takes the transform by ref.
            Transform garageTransform = transform;
            //Get new rotating value.
            swipeHandler.updateSwipe();
            //Rotate the garage.
            swipeHandler.rotateObject(ref garageTransform);
        }

        void updateCarSelection(ref byte index, List<GarageCar> cars)
        {
            byte arrayCount = (byte)(cars.Count);
            byte arrayCountLimit = (byte)(cars.Count - 1);
            // An index past the last car wraps to 0. For example, with 4 cars, index 4 becomes 0.
            if (index > arrayCountLimit) index = 0;
            if (index < 0) index = 0;

            byte count;
            // Exactly one car stays active. activeSelf is checked first so SetActive is only
            // called on a change.
            for (count = 0; count < arrayCount; count++)
            {
                if (count != index)
                {
                    if (cars[count].gameObject.activeSelf)
                        cars[count].gameObject.SetActive(false);

                    continue;
                }

                if (!cars[count].gameObject.activeSelf)
                    cars[count].gameObject.SetActive(true);
            }
        }

        void updateWheelsSelection(ref byte index, List<GarageCar> cars)
        {
            // The wheel count comes from the first car only, so every car must hold the same
            // number of wheel sets and the list must not be empty.
            byte arrayCountLimit = (byte)(cars[0].wheelsFL.Count - 1);

            if (index > arrayCountLimit) index = 0;
            if (index < 0) index = 0;

            foreach (GarageCar car in cars)
            {
                car.visibleWheels(index);
            }
        }

        void updatePaintSelection(ref byte index, List<GaragePaint> paints)
        {
            byte arrayCount = (byte)(paints.Count);
            byte arrayCountLimit = (byte)(paints.Count - 1);
            
            // Same wrap rule as for cars: an index past the last paint returns to 0.
            if (index > arrayCountLimit) index = 0;
            if (index < 0) index = 0;

            byte count;
            for (count = 0; count < arrayCount; count++)
            {
                if (count != index)
                {
                    if (paints[count].gameObject.activeSelf)
                        paints[count].gameObject.SetActive(false);

                    continue;
                }

                if (!paints[count].gameObject.activeSelf)
                    paints[count].gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// An unlocked car shows the chosen paint, while a locked car shows its own random paint.
        /// Paint is written only when it differs, so it is not reassigned every frame.
        /// </summary>
        void updateCarPaint(byte carIndex, byte paintIndex)
        {
            //Model is unlocked.
            if (garageCars[carIndex].isUnlocked)
            {
                //Check for change.
                if (garageCars[carIndex].getPaint() != paintsObjects[paintIndex].paintColor)
                {
                    //Update the paint.
                    garageCars[carIndex].setPaint(paintsObjects[paintIndex].paintColor);
                }
            }
            //Model is locked.
            else
            {
                //Check for change.
                if (garageCars[carIndex].getPaint() != garageCars[carIndex].getRandomPaint())
                {
                    //Reset random paint.
                    garageCars[carIndex].setRandomPaint();
                    garageCars[carIndex].setPaint(garageCars[carIndex].getRandomPaint());
                }
            }
        }
        
        void updateCarSelectionIndex(object val)
        {
            // The boxed value must be an int; it is added as an unchecked byte, so -1 becomes 255
            // and steps back by one, e.g. index 2 + 255 = 257 wraps to 1. From 0 it gives 255,
            // which updateCarSelection then resets to 0.
            int value = (int)val;
            carSelectionIndex += (byte)value;
        }

        void updateWheelsSelectionIndex(object val)
        {
            // The event must box a byte here; a boxed int would throw an InvalidCastException on
            // unboxing.
            wheelsSelectionIndex = (byte)val;
        }

        void updatePaintSelectionIndex(object val)
        {
            // Same as above, the boxed value must be a byte.
            paintSelectionIndex = (byte)val;

            Debug.Log("Updated Paint"+ paintSelectionIndex);
            Debug.Log("Current Car" + carSelectionIndex);

            //Finally fix the random paint on the active model.
            garageCars[carSelectionIndex].fixRandomPaint(paintsObjects[paintSelectionIndex].paintColor);
        }

        /// <summary>
        /// The upgrade price depends on the default, current and limit values of each stat for the
        /// selected car.
        /// </summary>
        void updateSelectionSpecsInterface(
            byte carIndex, ref ushort speed, ref ushort handling,
            ref ushort braking, ref ushort speedLimit,
            ref ushort handlingLimit, ref ushort brakingLimit)
        {
            //Specifications.
            speed = garageCars[carIndex].speed;
            handling = garageCars[carIndex].handling;
            braking = garageCars[carIndex].braking;
            speedLimit = garageCars[carIndex].speedLimitVal;
            handlingLimit = garageCars[carIndex].handlingLimitVal;
            brakingLimit = garageCars[carIndex].brakingLimitVal;

            //Update the pricing.
            speedUpgradePrice = garageMerchant.updateUpgradePriceForSelection
                (getSpeedDefaultValue(carIndex), getCurrentSpeedValue(carIndex), getSpeedMaxValue(carIndex));
            //Update the pricing.
            handlingUpgradePrice = garageMerchant.updateUpgradePriceForSelection
                (getHandlingDefaultValue(carIndex), getCurrentHandlingValue(carIndex), getHandlingMaxValue(carIndex));
            //Update the pricing.
            brakingUpgradePrice = garageMerchant.updateUpgradePriceForSelection
                (getBrakingDefaultValue(carIndex), getCurrentBrakingValue(carIndex), getBrakingMaxValue(carIndex));
        }

        void synchronizeGarage()
        {   
            //Get current car specifications.
            synchronizeCarSpecs(carSelectionIndex);            
            //Get Wheels data.
            synchronizeWheels(carSelectionIndex, wheelsSelectionIndex);
            //Get Paints data.
            synchronizePaints(paintSelectionIndex);
        }

        /// <summary>
        /// Overwrites the selected car's fields from the synchronizer every frame. This is how
        /// upgrades written to the specs slot become visible.
        /// </summary>
        void synchronizeCarSpecs(byte carIndex)
        {
            //Data queried.
            CarSpecifications carData = garageSync.synchronizeCarSpecs(carIndex);
            //Manipulation.
            //Speed.
            garageCars[carIndex].speed = carData.speed;
            //Handling.
            garageCars[carIndex].handling = carData.handling;
            //Braking.
            garageCars[carIndex].braking = carData.braking;
            //Locked state.
            garageCars[carIndex].isUnlocked = carData.isUnlocked;
            //Speed upgrade limitation.
            garageCars[carIndex].speedLimitVal = carData.speedLimitVal;
            //Handling upgrade limitation.
            garageCars[carIndex].handlingLimitVal = carData.handlingLimitVal;
            //Braking upgrade limitation.
            garageCars[carIndex].brakingLimitVal = carData.brakingLimitVal;
            //Speed default value.
            garageCars[carIndex].speedDefalutVal = carData.speedDefaultVal;
            //Handling default value.
            garageCars[carIndex].handlingDefaultVal = carData.handlingDefaultVal;
            //Braking default value.
            garageCars[carIndex].brakingDefaultVal = carData.brakingDefaultVal;
            //Car price.
            garageCars[carIndex].price = carData.price;
        }

        void synchronizeWheels(byte carIndex, byte wheelsIndex)
        {
            // One lock state and price is copied to all four wheel positions, so a lookup through
            // any single position, as done through wheelsFL, reads the same data.
            bool isUnlocked = garageSync.synchronizeWheels(wheelsIndex).isUnlocked;
            ushort wheelsPrice = garageSync.synchronizeWheels(wheelsIndex).price;
        
            garageCars[carIndex].wheelsFL[wheelsIndex].GetComponent<GarageWheel>()
                .isUnlocked = isUnlocked;
            garageCars[carIndex].wheelsFL[wheelsIndex].GetComponent<GarageWheel>()
                .price = wheelsPrice;

            garageCars[carIndex].wheelsFR[wheelsIndex].GetComponent<GarageWheel>()
                .isUnlocked = isUnlocked;
            garageCars[carIndex].wheelsFR[wheelsIndex].GetComponent<GarageWheel>()
                .price = wheelsPrice;

            garageCars[carIndex].wheelsRL[wheelsIndex].GetComponent<GarageWheel>()
                .isUnlocked = isUnlocked;
            garageCars[carIndex].wheelsRL[wheelsIndex].GetComponent<GarageWheel>()
                .price = wheelsPrice;

            garageCars[carIndex].wheelsRR[wheelsIndex].GetComponent<GarageWheel>()
                .isUnlocked = isUnlocked;
            garageCars[carIndex].wheelsRR[wheelsIndex].GetComponent<GarageWheel>()
                .price = wheelsPrice;
        }

        void synchronizePaints(byte paintIndex)
        {
            bool isUnlocked = garageSync.synchronizePaints(paintIndex).isUnlocked;
            // The synchronizer is queried twice for the same paint, once for lock state and once
            // for price.
            ushort paintPrice = garageSync.synchronizePaints(paintIndex).price;

            //Update.
            paintsObjects[paintIndex].isUnlocked = isUnlocked;
            paintsObjects[paintIndex].price = paintPrice;
        }

        void updateLockChecks()
        {
            isCurrentCarUnlocked = getCurrentCarLockState(carSelectionIndex);
            isCurrentWheelPackUnlocked = getCurrentWheelPackLockState(carSelectionIndex, wheelsSelectionIndex);
            isCurrentPaintUnlocked = getCurrentPaintLockState(paintSelectionIndex);
        }

        bool getCurrentCarLockState(byte carIndex) { return garageCars[carIndex].isUnlocked; }

        /// <summary>
        /// Only the front-left wheel is read, which relies on synchronizeWheels having written the
        /// same state to all four positions.
        /// </summary>
        bool getCurrentWheelPackLockState(byte carIndex, byte wheelsIndex)
        { return garageCars[carIndex].wheelsFL[wheelsIndex].GetComponent<GarageWheel>().isUnlocked; }

        bool getCurrentPaintLockState(byte paintIndex) { return (paintsObjects[paintIndex].isUnlocked); }

        /// <summary>
        /// Runs whenever the paint, wheels or upgrades panel is enabled. It restores the stored car
        /// and paint indices from PlayerPrefs, where a missing key reads as 0. A locked stored paint
        /// and a locked kept wheel set fall back to 0.
        /// </summary>
        void resetSelections(object val)
        {
            //"In RESET".
            Debug.Log("In RESET");

            //Car index.
            //Save the current car index.
            byte carIndex = (byte)(PlayerPrefs.GetInt("last_used_car"));
            //Set the car index.
            carSelectionIndex = (byte)(PlayerPrefs.GetInt("last_used_car"));

            //Wheels index.
            //Save the current wheels index.
            byte wheelsIndex = wheelsSelectionIndex;
            
            //Paint index.
            //Get the saved index.
            byte paintIndex = (byte)(PlayerPrefs.GetInt("last_used_paint"));
            bool isCurrentPaintUnlocked = paintsObjects[paintIndex].isUnlocked;
            //If paint locked.
            if (!isCurrentPaintUnlocked)
            {
                //Set the index on the first index if the current paint on locked state.
                paintSelectionIndex = 0;
            }
            //Otherwise set the paint index from the stored data.
            else
                paintSelectionIndex = (byte)(PlayerPrefs.GetInt("last_used_paint"));
            //"Stored Paint Is".
            Debug.Log("Stored Paint Is "+ paintSelectionIndex);

            // The local is reused here to hold the wheel lock state of the restored car.
            isCurrentPaintUnlocked = garageCars[carIndex].wheelsFL[wheelsIndex].GetComponent<GarageWheel>().isUnlocked;
            //If wheels locked.
            if (!isCurrentPaintUnlocked)
            {
                //Set the index on the first index if the current wheels set is on locked state.
                wheelsSelectionIndex = 0;
            }

            for (int i = 0; i < garageCars.Count; i++)
            {
                if (garageCars[i].isUnlocked)
                {
                    //First initialize.
                    garageCars[i].setRandomPaint();
                }
            }

            for (int i = 0; i < garageCars.Count; i++)
            {
                if (garageCars[i].isUnlocked)
                {
                    //First initialize.
                    garageCars[i].setRandomPaint();
                }
            }
        }

        /// <summary>
        /// Returns a new specifications object built from the car's current fields.
        /// </summary>
        CarSpecifications getCurrentCarSpecs(byte carIndex)
        {
            return new CarSpecifications
                (garageCars[carIndex].speedDefalutVal, garageCars[carIndex].speedLimitVal,
                 garageCars[carIndex].speed, garageCars[carIndex].handlingDefaultVal,
                 garageCars[carIndex].handlingLimitVal, garageCars[carIndex].handling,
                 garageCars[carIndex].brakingDefaultVal, garageCars[carIndex].brakingLimitVal,
                 garageCars[carIndex].braking, garageCars[carIndex].isUnlocked, garageCars[carIndex].price);
        }

        void updateCreatedComposition(GarageSynchronizer garageSync, byte carIndex, byte wheelsIndex, byte paintIndex)
        {
            GameObject carModelObject = garageCars[carIndex].gameObject;
            GameObject carWheelsModel = garageCars[carIndex].wheelsFL[wheelsIndex].gameObject;
            GameObject carPaintModel = paintsObjects[paintIndex].gameObject;

            // getCurrentCarSpecs builds a new snapshot on each call, so this makes three separate
            // snapshots of the same car.
            ushort speed = getCurrentCarSpecs(carIndex).speed;
            ushort handling = getCurrentCarSpecs(carIndex).handling;
            ushort braking = getCurrentCarSpecs(carIndex).braking;

            garageSync.updateVehicleCreatorBodyResource(carModelObject);
            garageSync.updateVehicleCreatorWheelResource(carWheelsModel);
            garageSync.updateVehicleCreatorPaintResource(carPaintModel);
            garageSync.updateVehicleCreatorSpecsResources(speed, handling, braking);
        }

        void updatePricing()
        {
            updateSelectedCarPrice(carSelectionIndex, ref selectedCarPrice);
            updateSelectedWheelPrice(carSelectionIndex, wheelsSelectionIndex, ref selectedWheelPrice);
            updateSelectedPaintPrice(paintSelectionIndex, ref selectedPaintPrice);
        }

        void updateSelectedCarPrice(byte carIndex, ref ushort price) { price = garageCars[carIndex].price; }

        void updateSelectedWheelPrice(byte carIndex, byte wheelIndex, ref ushort price)
        { price = garageCars[carIndex].wheelsFL[wheelIndex].GetComponent<GarageWheel>().price; }

        void updateSelectedPaintPrice(byte paintIndex, ref ushort price)
        { price = paintsObjects[paintIndex].GetComponent<GaragePaint>().price; }

        void receiveUpgradeRequest(object value)
        {
            // Unboxes to int first and then casts to the enum, so the event must box an int.
            UpgradeButton.UPGRADE_TYPE requestUpgradeType = (UpgradeButton.UPGRADE_TYPE)(int)value;
            upgradeStats(requestUpgradeType);
        }

        void upgradeStats(UpgradeButton.UPGRADE_TYPE requestUpgradeType)
        {
            //Global upgrades percentage.
            //Mathf.Clamping will provide the cap, so the car will never lose any stats as well as get those extras.
            ushort percentage = DataControl.GamePreferences.GamePrefsContainer.instance.upgradePercentage;

            switch (requestUpgradeType)
            {
                case UpgradeButton.UPGRADE_TYPE.SPEED:
                    ushort valMax;
                    ushort valCurrent;
                    //Get speed limit.
                    valMax = getSpeedMaxValue(carSelectionIndex);
                    //Get current model speed.
                    valCurrent = getCurrentSpeedValue(carSelectionIndex);
                    //Get speed upgrade price.
                    ushort cashAmount = speedUpgradePrice;
                    //Check for limitations.
                    if (valMax != valCurrent)
                    {
                        //Attempt the transaction.
                        if (garageMerchant.upgradeTransaction(cashAmount))
                        {
                            //Upgrade with a sound effect.
                            Audio.Components.AudioObject.instance.playUpgradeSound();
                            ushort newValue;
                            newValue = getNewStatsValue(valCurrent, percentage, valMax);
                            // The new value goes through the synchronizer and not the car. The car
                            // picks it up on the next synchronizeCarSpecs.
                            setUpgradedSpeedValue(carSelectionIndex, newValue);
                        }
                        else
                        {
                            //Pop up 'not enough cash panel'
                            garageMerchant.triggerAddCashPopUp(cashAmount);
                        }
                    }
                    else
                    {   
                        //Upgrade has reached its limitations.
                        Debug.LogWarning("Speed upgrade has reached its limitations.");
                    }
                    break;
                case UpgradeButton.UPGRADE_TYPE.HANDLING:
                    //Get handling limit.
                    valMax = getHandlingMaxValue(carSelectionIndex);
                    //Get current model handling.
                    valCurrent = getCurrentHandlingValue(carSelectionIndex);
                    //Get handling upgrade price.
                    cashAmount = handlingUpgradePrice;
                    //Check for limitations.
                    if (valMax != valCurrent)
                    {
                        //Attempt the transaction.
                        if (garageMerchant.upgradeTransaction(cashAmount))
                        {
                            //Upgrade with a sound effect.
                            Audio.Components.AudioObject.instance.playUpgradeSound();
                            ushort newValue;
                            newValue = getNewStatsValue(valCurrent, percentage, valMax);
                            setUpgradedHandlingValue(carSelectionIndex, newValue);
                        }
                        else
                        {
                            //Pop up 'not enough cash panel'
                            garageMerchant.triggerAddCashPopUp(cashAmount);
                        }
                    }
                    else
                    {   
                        //Upgrade has reached its limitations.
                        Debug.LogWarning("Handling upgrade has reached its limitations.");
                    }
                    break;
                case UpgradeButton.UPGRADE_TYPE.BRAKING:
                    //Get braking limit.
                    valMax = getBrakingMaxValue(carSelectionIndex);
                    //Get current model braking.
                    valCurrent = getCurrentBrakingValue(carSelectionIndex);
                    //Get braking upgrade price.
                    cashAmount = brakingUpgradePrice;
                    //Check for limitations.
                    if (valMax != valCurrent)
                    {
                        //Attempt the transaction.
                        if (garageMerchant.upgradeTransaction(cashAmount))
                        {
                            //Upgrade with a sound effect.
                            Audio.Components.AudioObject.instance.playUpgradeSound();
                            ushort newValue;
                            newValue = getNewStatsValue(valCurrent, percentage, valMax);
                            setUpgradedBrakingValue(carSelectionIndex, newValue);
                        }
                        else
                        {
                            //Pop up 'not enough cash panel'
                            garageMerchant.triggerAddCashPopUp(cashAmount);
                        }
                    }
                    else
                    {
                        //Upgrade has reached its limitations.
                        Debug.LogWarning("Braking upgrade has reached its limitations.");
                    }
                    break;
            }
        }

        /// <summary>
        /// distributedOnePercent works out to the percentage itself, so each upgrade adds that many
        /// points. For example, current 120, percentage 15 and max 130 give 135, which is clamped
        /// to 130.
        /// </summary>
        ushort getNewStatsValue(ushort currentVal, ushort percentage, ushort maxValue)
        {
            //Get 100%.
            float distributedHundredPercent = 100f;
            //Get the percentage.
            float distributedOnePercent = (distributedHundredPercent * percentage) / 100;
            //Add the percentage to stat.
            currentVal += (ushort)(Mathf.RoundToInt(distributedOnePercent));
            //Clamp it.
            currentVal = (ushort)(Mathf.Clamp(currentVal, 0, maxValue));
            //Send the value.
            return currentVal;
        }
        
        ushort getSpeedMaxValue(byte carsIndex) { return garageCars[carsIndex].speedLimitVal; }
        ushort getSpeedDefaultValue(byte carsIndex) { return garageCars[carsIndex].speedDefalutVal; }
        ushort getCurrentSpeedValue(byte carsIndex) { return garageCars[carsIndex].speed; }
        void setUpgradedSpeedValue(byte carsIndex, ushort value)
        {
            // Speed, handling and braking upgrades all persist through the synchronizer's specs
            // slot for this car index.
            garageSync.writeSpeedToCarsSpecsSlot(carsIndex, value);
        }

        ushort getHandlingMaxValue(byte carsIndex) { return garageCars[carsIndex].handlingLimitVal; }
        ushort getHandlingDefaultValue(byte carsIndex) { return garageCars[carsIndex].handlingDefaultVal; }
        ushort getCurrentHandlingValue(byte carsIndex) { return garageCars[carsIndex].handling; }
        void setUpgradedHandlingValue(byte carsIndex, ushort value)
        {
            garageSync.writeHandlingToCarsSpecsSlot(carsIndex, value);
        }

        ushort getBrakingMaxValue(byte carsIndex) { return garageCars[carsIndex].brakingLimitVal; }
        ushort getBrakingDefaultValue(byte carsIndex) { return garageCars[carsIndex].brakingDefaultVal; }
        ushort getCurrentBrakingValue(byte carsIndex) { return garageCars[carsIndex].braking; }
        void setUpgradedBrakingValue(byte carsIndex, ushort value)
        {
            garageSync.writeBrakingToCarsSpecsSlot(carsIndex, value);
        }
        
        /// <summary>
        /// A stat counts as full only when it exactly equals its limit. getNewStatsValue clamps to
        /// the limit, so repeated upgrades land on it.
        /// </summary>
        void getSpeedUpgradeFull(ref bool speedUpgradeFull)
        {   
            if (speed == speedLimitVal)
                speedUpgradeFull = true;
            else
                speedUpgradeFull = false;
        }

        void getHandlingUpgradeFull(ref bool handlingUpgradeFull)
        {            
            if (handling == handlingLimitVal)
                handlingUpgradeFull = true;
            else
                handlingUpgradeFull = false;
        }

        void getBrakingUpgradeFull(ref bool brakingUpgradeFull)
        {
            if (braking == brakingLimitVal)
                brakingUpgradeFull = true;
            else
                brakingUpgradeFull = false;
        }

        public Color calculateRandomPaint()
        {
            //Get a random index.
            float randomNumber = UnityEngine.Random.Range(0, 9);
            Debug.Log("Orig Random number is " + randomNumber.ToString());

            //Round that.            
            int roundedRandomNumber = (int)(randomNumber);
            Debug.Log("Rounded Random number is " + roundedRandomNumber);

            //Return color.
            return paintsObjects[roundedRandomNumber].paintColor;
        }

        //Event subscribe.
        public void subscribe()
        {
            //Detect car switch event.
            UI.Master.UiMaster.onCarSwitch += updateCarSelectionIndex;
            //Detect paint selection event.
            PaintButton.onPaintSelect += updatePaintSelectionIndex;
            //Detect wheels selection event.
            WheelButton.onWheelSelect += updateWheelsSelectionIndex;

            //Detect upgrade purchase events breakdowns.
            UpgradeButton.onUpgradeSelect += receiveUpgradeRequest;

            // All three panels share one reset handler, so opening any of them restores the stored
            // choices.
            UI.PaintPanel.onEnable += resetSelections;
            UI.WheelsPanel.onEnable += resetSelections;
            UI.UpgradesPanel.onEnable += resetSelections;
        }

        //Event unsubscribe.
        public void unsubscribe()
        {
            //Detect car switch event.
            UI.Master.UiMaster.onCarSwitch -= updateCarSelectionIndex;
            //Detect paint selection event.
            PaintButton.onPaintSelect -= updatePaintSelectionIndex;
            //Detect wheels selection event.
            WheelButton.onWheelSelect -= updateWheelsSelectionIndex;

            //Detect upgrade purchase events breakdowns.
            UpgradeButton.onUpgradeSelect -= receiveUpgradeRequest;

            UI.PaintPanel.onEnable -= resetSelections;
            UI.WheelsPanel.onEnable -= resetSelections;
            UI.UpgradesPanel.onEnable -= resetSelections;
        }

        //Create singleton.
        public void singleton()
        {
            //If there is an instance already.
            if (instance != null)
            {
                // A second garage destroys itself and returns, leaving the first instance in
                // place.
                DestroyImmediate(gameObject);
                return;
            }

            //Set static reference.
            instance = this;            
        }
    }
}
