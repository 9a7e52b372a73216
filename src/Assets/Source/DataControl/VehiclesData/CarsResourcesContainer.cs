/*
 * Holds the car, wheel and paint slot arrays and the vehicle template as a ScriptableObject, and
 * persists their specifications to CarsData.dat under Application.persistentDataPath. Saving and
 * creating both wrap the arrays in a CarsDataObject and write it with
 * DataSerializer.WriteToBinaryFile. Loading reads that object back and copies its specifications
 * into the live slots. Any exception during loading falls back to createContainerData, which
 * writes the current arrays and then resets them. Several methods treat element 0 of each array as
 * the default item.
 */
using Assets.Source.DataControl.Base;
using Assets.Source.DataControl.CarsData.Components;
using Assets.Source.Vehicles.Components;
using System;
using System.Linq;
using TrafficRacerUtility;
using UnityEngine;
using Assets.Source.DataControl.Components;

namespace Assets.Source.DataControl.VehiclesData
{
    public class CarsResourcesContainer : BaseDataContainer
    {
        #region Inspector Fields
        /// <summary>
        /// Set by initializeContainer and null before that call.
        /// </summary>
        public static CarsResourcesContainer instance;

        [Header("Cars data")]
        [SerializeField]
        public CarDataSlot[] carsDataSlots;
        [SerializeField]
        [Header("Wheels data")]
        public WheelDataSlot[] wheelsDataSlots;
        [SerializeField]
        [Header("Paints data")]
        public PaintDataSlot[] paintDataSlots;
        [Header("Vehicle Template")]
        [SerializeField]
        public VehicleCreatorModule vehicleCreator;
        #endregion

        public override void initializeContainer()
        {
            instance = this;

            // Empty arrays are only logged. keepDefaultAlwaysOpenAndFree later reads element 0 of
            // each array and throws on an empty one.
            if(carsDataSlots.Length == 0 || wheelsDataSlots.Length==0 || paintDataSlots.Length == 0)
            {
                Debug.LogError("Some array from resources is null. Not allowed!");
            }
        }

        public override void saveContainer()
        {
            // CarsDataObject copies each slot's specifications but takes every car price from
            // GameConstants.GetCarValues(i) rather than from the slot.
            CarsDataObject carsDataObj = new CarsDataObject(carsDataSlots, wheelsDataSlots, paintDataSlots, vehicleCreator);
            
            string filename = "CarsData.dat";
            string filePath = Application.persistentDataPath;
            string path = string.Format("{0}/{1}", filePath, filename);

            bool isReadable = false;
            DataSerializer.WriteToBinaryFile(path, carsDataObj, isReadable);

            Debug.Log("<color=green>[Save report] saved <b>cars</b> resources</color>\npath: " + path);
        }

        public override void updateEditor()
        {
            // Order matters: colours are synced first, unlocked items are made free, limits are
            // capped, and keepDefaultAlwaysOpenAndFree runs last, so slot 0 always ends unlocked
            // at price 0.
            updateColorSlots();
            checkUnlockedItemsPrices();
            checkSpecsRanges();
            keepDefaultAlwaysOpenAndFree();
        }

        public override void loadContainer()
        {
            try
            {
                CarsDataObject carsDataObj;
                
                string filename = "CarsData.dat";
                string filePath = Application.persistentDataPath;
                string path = string.Format("{0}/{1}", filePath, filename);

                // A missing or unreadable file throws here and is handled by the catch below.
                carsDataObj = DataSerializer.ReadFromBinaryFile<CarsDataObject>(path);

                // These calls overwrite only the specification structs. Slot names and object
                // references keep their asset values.
                carsDataObj.recreateCarsDataSlots(ref carsDataSlots);
                carsDataObj.recreateWheelsDataSlots(ref wheelsDataSlots);
                carsDataObj.recreatePaintsDataSlots(ref paintDataSlots);

                // The template is replaced by the module deserialized from the file.
                vehicleCreator = carsDataObj.vehicleCreationModule;

                Debug.Log("<color=orange>[Load report] loaded <b>cars</b> resources</color>\npath: " + path);
            }
            catch (Exception)
            {
                // Every exception lands here, including one thrown part-way through the copies
                // above, so some slots may already hold loaded values when they are written and
                // reset.
                createContainerData();
            }
        }

        public override void createContainerData()
        {
            CarsDataObject carsDataObj = new CarsDataObject(carsDataSlots, wheelsDataSlots, paintDataSlots, vehicleCreator);
            
            string filename = "CarsData.dat";
            string filePath = Application.persistentDataPath;
            string path = string.Format("{0}/{1}", filePath, filename);

            bool isReadable = false;
            DataSerializer.WriteToBinaryFile(path, carsDataObj, isReadable);

            Debug.Log("<color=red>[Create report] created <b>cars</b> resources</color>\npath: " + path);
            // The file is written before this reset, so it holds the slot values as they were on
            // entry, while the in-memory slots end up reset.
            resetContainer();
        }

        /// <summary>
        /// ToList copies only the array of references. The slots are classes and carSpecs is a
        /// field, so each assignment changes the struct stored in the real slot; for example, an
        /// unlocked item priced 150 becomes 0.
        /// </summary>
        private void checkUnlockedItemsPrices()
        {
            carsDataSlots.ToList().ForEach((cds) => {
                if (cds.carSpecs.isUnlocked && cds.carSpecs.price != 0)
                {
                    cds.carSpecs.price = 0;
                }
            });

            wheelsDataSlots.ToList().ForEach((wds) => {
                if (wds.wheelSpecs.isUnlocked && wds.wheelSpecs.price != 0)
                {
                    wds.wheelSpecs.price = 0;
                }
            });

            paintDataSlots.ToList().ForEach((pds) => {
                if (pds.paintSpecs.isUnlocked && pds.paintSpecs.price != 0)
                {
                    pds.paintSpecs.price = 0;
                }
            });
        }

        /// <summary>
        /// Index 0 of each array is the default item; this forces it unlocked and free, and throws
        /// if an array is empty.
        /// </summary>
        private void keepDefaultAlwaysOpenAndFree()
        {
            // default car
            if (!carsDataSlots[0].carSpecs.isUnlocked)
            {
                carsDataSlots[0].carSpecs.isUnlocked = true;
            }
            if (carsDataSlots[0].carSpecs.price != 0)
            {
                carsDataSlots[0].carSpecs.price = 0;
            }

            // default wheel
            if (!wheelsDataSlots[0].wheelSpecs.isUnlocked)
            {
                wheelsDataSlots[0].wheelSpecs.isUnlocked = true;
            }
            if (wheelsDataSlots[0].wheelSpecs.price != 0)
            {
                wheelsDataSlots[0].wheelSpecs.price = 0;
            }

            // default paint
            if (!paintDataSlots[0].paintSpecs.isUnlocked)
            {
                paintDataSlots[0].paintSpecs.isUnlocked = true;
            }
            if (paintDataSlots[0].paintSpecs.price != 0)
            {
                paintDataSlots[0].paintSpecs.price = 0;
            }
        }

        private void checkSpecsRanges()
        {
            carsDataSlots.ToList().ForEach((cds) => {
                if (cds.carSpecs.speedDefaultVal < 0)
                {
                    cds.carSpecs.speedDefaultVal = 0;
                }

                // Caps each upper bound at 100, so a speedLimitVal of 120 becomes 100. The current
                // stat values are not re-clamped here.
                if (cds.carSpecs.speedLimitVal > 100)
                {
                    cds.carSpecs.speedLimitVal = 100;
                }

                if (cds.carSpecs.handlingDefaultVal < 0)
                {
                    cds.carSpecs.handlingDefaultVal = 0;
                }

                if (cds.carSpecs.handlingLimitVal > 100)
                {
                    cds.carSpecs.handlingLimitVal = 100;
                }

                if (cds.carSpecs.brakingDefaultVal < 0)
                {
                    cds.carSpecs.brakingDefaultVal = 0;
                }

                if (cds.carSpecs.brakingLimitVal > 100)
                {
                    cds.carSpecs.brakingLimitVal = 100;
                }
            });
        }

        /// <summary>
        /// Copies each paint prefab's GaragePaint colour into its slot, on an all-or-nothing basis.
        /// </summary>
        private void updateColorSlots()
        {
            if(paintDataSlots.Length == 0)
            {
                return;
            }

            // One slot without a prefab stops the whole update before any colour is copied.
            foreach (var paintSlot in paintDataSlots)
            {
                if (paintSlot.paintObject.garagePaintPrefab == null)
                {
                    return;
                }
            }

            // Likewise, one prefab without a GaragePaint component stops the update, so the final
            // loop can call GetComponent without a null check.
            foreach (var paintSlot in paintDataSlots)
            {
                if (paintSlot.paintObject.garagePaintPrefab.GetComponent<Assets.Source.GarageSystem.Components.GaragePaint>() == null)
                {
                    return;
                }
            }

            foreach (var paintSlot in paintDataSlots)
            {
                var garagePaint = paintSlot.paintObject.garagePaintPrefab.GetComponent<Assets.Source.GarageSystem.Components.GaragePaint>();
                paintSlot.paintObject.garagePaintColor = garagePaint.paintColor;
            }
        }

        /// <summary>
        /// Returns slots to their starting state. Car slot 0 has only its stats reset, and wheel
        /// and paint slot 0 are left untouched.
        /// </summary>
        public override void resetContainer()
        {
            // Paints after the first cost this flat amount. Wheels cost this amount times their
            // index.
            ushort paintDefaultCost = 25;

            if (carsDataSlots.Length > 0)
            {
                for (int i = 0; i < carsDataSlots.Length; i++)
                {
                    if (i > 0)
                    {
                        if (carsDataSlots[i].carSpecs.speed != carsDataSlots[i].carSpecs.speedDefaultVal)
                        {
                            carsDataSlots[i].carSpecs.speed = carsDataSlots[i].carSpecs.speedDefaultVal;
                        }


                        if (carsDataSlots[i].carSpecs.handling != carsDataSlots[i].carSpecs.handlingDefaultVal)
                        {
                            carsDataSlots[i].carSpecs.handling = carsDataSlots[i].carSpecs.handlingDefaultVal;
                        }

                        if (carsDataSlots[i].carSpecs.braking != carsDataSlots[i].carSpecs.brakingDefaultVal)
                        {
                            carsDataSlots[i].carSpecs.braking = carsDataSlots[i].carSpecs.brakingDefaultVal;
                        }

                        // This runs on every pass with i greater than 0 and always sets the prices
                        // of slots 1 to 3. So two or more car slots require at least four, and
                        // cars past index 3 keep their price.
                        if (carsDataSlots[1].carSpecs.price != (ushort)GameConstants.CarCost_1)
                        {
                            carsDataSlots[1].carSpecs.price = (ushort)GameConstants.CarCost_1;
                        }

                        if (carsDataSlots[2].carSpecs.price != (ushort)GameConstants.CarCost_2)
                        {
                            carsDataSlots[2].carSpecs.price = (ushort)GameConstants.CarCost_2;
                        }

                        if (carsDataSlots[3].carSpecs.price != (ushort)GameConstants.CarCost_3)
                        {
                            carsDataSlots[3].carSpecs.price = (ushort)GameConstants.CarCost_3;
                        }

                        if (carsDataSlots[i].carSpecs.isUnlocked)
                        {
                            carsDataSlots[i].carSpecs.isUnlocked = false;
                        }
                    }
                    else
                    {
                        // The default car keeps its unlock state and price; only its stats return
                        // to their DefaultVal.
                        if (carsDataSlots[i].carSpecs.speed != carsDataSlots[i].carSpecs.speedDefaultVal)
                        {
                            carsDataSlots[i].carSpecs.speed = carsDataSlots[i].carSpecs.speedDefaultVal;
                        }


                        if (carsDataSlots[i].carSpecs.handling != carsDataSlots[i].carSpecs.handlingDefaultVal)
                        {
                            carsDataSlots[i].carSpecs.handling = carsDataSlots[i].carSpecs.handlingDefaultVal;
                        }

                        if (carsDataSlots[i].carSpecs.braking != carsDataSlots[i].carSpecs.brakingDefaultVal)
                        {
                            carsDataSlots[i].carSpecs.braking = carsDataSlots[i].carSpecs.brakingDefaultVal;
                        }
                    }
                }
            }


            if (wheelsDataSlots.Length > 0)
            {
                for (int i = 0; i < wheelsDataSlots.Length; i++)
                {
                    if (i > 0)
                    {
                        // Wheel i costs 25 times i, so wheel 1 costs 25 and wheel 3 costs 75.
                        if (wheelsDataSlots[i].wheelSpecs.price != (ushort)(paintDefaultCost * i))
                        {
                            wheelsDataSlots[i].wheelSpecs.price = (ushort)(paintDefaultCost * i);
                        }

                        if (wheelsDataSlots[i].wheelSpecs.isUnlocked)
                        {
                            wheelsDataSlots[i].wheelSpecs.isUnlocked = false;
                        }
                    }
                }
            }

            if (paintDataSlots.Length > 0)
            {
                for (int i = 0; i < paintDataSlots.Length; i++)
                {
                    if (i > 0)
                    {
                        // Every paint after the first gets the same price of 25 and is locked
                        // again.
                        if (paintDataSlots[i].paintSpecs.price != paintDefaultCost)
                        {
                            paintDataSlots[i].paintSpecs.price = paintDefaultCost;
                        }

                        if (paintDataSlots[i].paintSpecs.isUnlocked)
                        {
                            paintDataSlots[i].paintSpecs.isUnlocked = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The lambda increments the captured local once for each slot whose isUnlocked is true;
        /// slots with no unlock flag set add nothing.
        /// </summary>
        public int CountUnlockedCars()
        {
            int iTotalCars = 0;
            carsDataSlots.ToList().ForEach((cds) => {
                if (cds.carSpecs.isUnlocked)
                    iTotalCars++;
            });

            return iTotalCars;
        }
    }
}
