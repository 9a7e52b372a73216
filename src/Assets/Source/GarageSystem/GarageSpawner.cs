using System.Collections.Generic;
using UnityEngine;
using Assets.Source.DataControl.CarsData.Components;
using Assets.Source.DataControl.VehiclesData;
using Assets.Source.GarageSystem.Components;
using Assets.Source.Vehicles.Components;

namespace Assets.Source.GarageSystem
{
    /// <summary>
    /// Builds the garage's models from the catalogue: every car with every wheel set mounted, and
    /// every paint. Lists come back in catalogue order, so list index and slot index match.
    /// </summary>
    public class GarageSpawner
    {
        #region PublicMethods

        /// <summary>
        /// One car a car slot under parent, named as its slot. Each wheel set is put on the four
        /// anchors of every car; GarageCar.visibleWheels later shows one set.
        /// </summary>
        public List<GarageCar> createBodiesObject(Transform parent)
        {
            List<GarageCar> cars = new List<GarageCar>();
            CarDataSlot[] carSlots = CarsResourcesContainer.instance.carsDataSlots;
            WheelDataSlot[] wheelSlots = CarsResourcesContainer.instance.wheelsDataSlots;

            for (int i = 0; i < carSlots.Length; i++)
            {
                GameObject carObject = spawn(carSlots[i].carObject.garageCarPrefab, parent, carSlots[i].slotName);
                GarageCar car = carObject.GetComponent<GarageCar>();
                WheelsAnchors anchors = car.getResourceObject();

                for (int j = 0; j < wheelSlots.Length; j++)
                {
                    GameObject wheelPrefab = wheelSlots[j].wheelObject.garageWheelPrefab;
                    string wheelName = wheelSlots[j].slotName;

                    car.wheelsFL.Add(spawnWheel(wheelPrefab, anchors.frontLeft, wheelName));
                    car.wheelsFR.Add(spawnWheel(wheelPrefab, anchors.frontRight, wheelName));
                    car.wheelsRL.Add(spawnWheel(wheelPrefab, anchors.rearLeft, wheelName));
                    car.wheelsRR.Add(spawnWheel(wheelPrefab, anchors.rearRight, wheelName));
                }

                cars.Add(car);
            }

            return cars;
        }

        /// <summary>
        /// One paint a paint slot under parent, named as its slot, with the slot's lock state, so
        /// the garage can restore a bought paint before it is selected.
        /// </summary>
        public List<GaragePaint> createPaintsObjects(Transform parent)
        {
            List<GaragePaint> paints = new List<GaragePaint>();
            PaintDataSlot[] paintSlots = CarsResourcesContainer.instance.paintDataSlots;

            for (int i = 0; i < paintSlots.Length; i++)
            {
                GameObject paintObject = spawn(paintSlots[i].paintObject.garagePaintPrefab, parent, paintSlots[i].slotName);
                GaragePaint paint = paintObject.GetComponent<GaragePaint>();
                paint.isUnlocked = paintSlots[i].paintSpecs.isUnlocked;
                paints.Add(paint);
            }

            return paints;
        }

        #endregion

        #region PrivateMethods

        GameObject spawn(GameObject prefab, Transform parent, string name)
        {
            GameObject g = (GameObject)Object.Instantiate(prefab, parent.position, parent.rotation);
            g.name = name;
            g.transform.SetParent(parent, true);
            return g;
        }

        /// <summary>
        /// The garage reads lock state and price from each wheel's GarageWheel, so every wheel
        /// gets one.
        /// </summary>
        GameObject spawnWheel(GameObject prefab, Transform anchor, string name)
        {
            GameObject wheel = spawn(prefab, anchor, name);
            if (wheel.GetComponent<GarageWheel>() == null)
            {
                wheel.AddComponent<GarageWheel>();
            }
            return wheel;
        }

        #endregion
    }
}
