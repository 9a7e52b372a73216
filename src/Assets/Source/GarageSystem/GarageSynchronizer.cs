using UnityEngine;
using Assets.Source.DataControl.CarsData.Components;
using Assets.Source.DataControl.Components;
using Assets.Source.DataControl.VehiclesData;
using Assets.Source.GarageSystem.Components;
using Assets.Source.Vehicles.Components;

namespace Assets.Source.GarageSystem
{
    /// <summary>
    /// Link between the garage and the catalogue: reads and writes the slots' specifications and
    /// hands the garage's current choice to the vehicle creator, which the race builds from.
    /// </summary>
    public class GarageSynchronizer
    {
        #region Catalogue reads

        public CarSpecifications synchronizeCarSpecs(byte carIndex)
        {
            return CarsResourcesContainer.instance.carsDataSlots[carIndex].carSpecs;
        }

        public WheelSpecifications synchronizeWheels(byte wheelsIndex)
        {
            return CarsResourcesContainer.instance.wheelsDataSlots[wheelsIndex].wheelSpecs;
        }

        public PaintSpecifications synchronizePaints(byte paintIndex)
        {
            return CarsResourcesContainer.instance.paintDataSlots[paintIndex].paintSpecs;
        }

        #endregion

        #region Catalogue writes

        public void writeSpeedToCarsSpecsSlot(byte carIndex, ushort value)
        {
            CarsResourcesContainer.instance.carsDataSlots[carIndex].carSpecs.speed = value;
        }

        public void writeHandlingToCarsSpecsSlot(byte carIndex, ushort value)
        {
            CarsResourcesContainer.instance.carsDataSlots[carIndex].carSpecs.handling = value;
        }

        public void writeBrakingToCarsSpecsSlot(byte carIndex, ushort value)
        {
            CarsResourcesContainer.instance.carsDataSlots[carIndex].carSpecs.braking = value;
        }

        #endregion

        #region Vehicle creator

        /// <summary>
        /// The garage car is named as its slot, which gives its catalogue index.
        /// </summary>
        public void updateVehicleCreatorBodyResource(GameObject carObject)
        {
            CarDataSlot[] carSlots = CarsResourcesContainer.instance.carsDataSlots;
            for (int i = 0; i < carSlots.Length; i++)
            {
                if (carSlots[i].slotName == carObject.name)
                {
                    CarsResourcesContainer.instance.vehicleCreator.carIndex = i;
                    CarsResourcesContainer.instance.vehicleCreator.carName = carObject.name;
                    return;
                }
            }
        }

        /// <summary>
        /// The wheel is named as its slot, which gives its catalogue index.
        /// </summary>
        public void updateVehicleCreatorWheelResource(GameObject wheelObject)
        {
            WheelDataSlot[] wheelSlots = CarsResourcesContainer.instance.wheelsDataSlots;
            for (int i = 0; i < wheelSlots.Length; i++)
            {
                if (wheelSlots[i].slotName == wheelObject.name)
                {
                    CarsResourcesContainer.instance.vehicleCreator.wheelsIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// The colour is kept as four floats, so it survives serialization.
        /// </summary>
        public void updateVehicleCreatorPaintResource(GameObject paintObject)
        {
            Color color = paintObject.GetComponent<GaragePaint>().paintColor;
            CarsResourcesContainer.instance.vehicleCreator.paint =
                new PaintDataSlotExtended(color.r, color.g, color.b, color.a, true);
        }

        public void updateVehicleCreatorSpecsResources(ushort speed, ushort handling, ushort braking)
        {
            VehicleCreatorModule vehicleCreator = CarsResourcesContainer.instance.vehicleCreator;
            vehicleCreator.speed = speed;
            vehicleCreator.handling = handling;
            vehicleCreator.braking = braking;
        }

        #endregion
    }
}
