using Assets.Source.DataControl.CarsData.Components;
using Assets.Source.Vehicles.Components;
using System;

namespace Assets.Source.DataControl.Components
{
    /// <summary>
    /// Used in DataSerializer for saving and loading car resources data to and from a binary file.
    /// Contains only these info for every game item: speed, handling, braking, isUnlocked, price
    /// (Note : Only primitive types or arrays of primitive types are serialized ..
    /// .. so that's the reason for converting data slots to whole data object for serializing)
    /// (Note : Less or equal to 255 elements in arrays!)
    /// </summary>
    [Serializable]
    public class CarsDataObject
    {
        /// <summary>
        /// Stored by reference together with the spec arrays, so its type must be serializable for
        /// the write to succeed.
        /// </summary>
        public VehicleCreatorModule vehicleCreationModule;
        private CarSpecifications[] carsSpecifications;
        private WheelSpecifications[] wheelsSpecifications;
        private PaintSpecifications[] paintsSpecification;

        public CarsDataObject(CarDataSlot[] carsDataSlots, 
                              WheelDataSlot[] wheelsDataSlots, 
                              PaintDataSlot[] paintsDataSlots,
                              VehicleCreatorModule vehicleCreationModule)
        {
            carsSpecifications = createCarsSpecifications(carsDataSlots);
            wheelsSpecifications = createWheelsSpecifications(wheelsDataSlots);
            paintsSpecification = createPaintsSpecifications(paintsDataSlots);
            this.vehicleCreationModule = vehicleCreationModule;
        }

        /// <summary>
        /// The saved price comes from GameConstants.GetCarValues(i), not from the slot, so slot
        /// prices are replaced on every save. The stats go through the clamping constructor.
        /// </summary>
        private CarSpecifications[] createCarsSpecifications(CarDataSlot[] carsDataSlots)
        {
            int CarsDataSlotsLength = carsDataSlots.Length;
            CarSpecifications[] CSs = new CarSpecifications[CarsDataSlotsLength];

            for (int i = 0; i < CarsDataSlotsLength; i++)
            {

                CarSpecifications CS = new CarSpecifications(carsDataSlots[i].carSpecs.speedDefaultVal,
                                                             carsDataSlots[i].carSpecs.speedLimitVal,
                                                             carsDataSlots[i].carSpecs.speed,
                                                             carsDataSlots[i].carSpecs.handlingDefaultVal,
                                                             carsDataSlots[i].carSpecs.handlingLimitVal,
                                                             carsDataSlots[i].carSpecs.handling,
                                                             carsDataSlots[i].carSpecs.brakingDefaultVal,
                                                             carsDataSlots[i].carSpecs.brakingLimitVal,
                                                             carsDataSlots[i].carSpecs.braking,
                                                             carsDataSlots[i].carSpecs.isUnlocked, 
                                                             (ushort)GameConstants.GetCarValues(i)
                                                             );
                CSs[i] = CS;

            }

            return CSs;
        }

        /// <summary>
        /// This iterates over the saved length. If the saved file holds more cars than the slots
        /// array, it throws. The byte index would wrap at 256, so it loops forever past 255
        /// entries.
        /// </summary>
        public void recreateCarsDataSlots(ref CarDataSlot[] carsDataSlotsRef)
        {
            for (byte i = 0; i < carsSpecifications.Length; i++)
            {
                carsDataSlotsRef[i].carSpecs = carsSpecifications[i];
            }
        }

        private WheelSpecifications[] createWheelsSpecifications(WheelDataSlot[] wheelsDataSlots)
        {
            int WheelsDataSlotsLength = wheelsDataSlots.Length;
            WheelSpecifications[] WSs = new WheelSpecifications[WheelsDataSlotsLength];

            for (int i = 0; i < WheelsDataSlotsLength; i++)
            {

                WheelSpecifications WS = new WheelSpecifications(wheelsDataSlots[i].wheelSpecs.isUnlocked,
                                                                 wheelsDataSlots[i].wheelSpecs.price);

                WSs[i] = WS;
            }

            return WSs;
        }

        /// <summary>
        /// This iterates over the slots that both the live array and the saved data hold, so a
        /// slot added since the save keeps its asset values. The byte index has the same limit of
        /// 255 entries.
        /// </summary>
        public void recreateWheelsDataSlots(ref WheelDataSlot[] wheelsDataSlotsRef)
        {
            for (byte i = 0; i < wheelsDataSlotsRef.Length && i < wheelsSpecifications.Length; i++)
            {
                wheelsDataSlotsRef[i].wheelSpecs = wheelsSpecifications[i];
            }
        }

        private PaintSpecifications[] createPaintsSpecifications(PaintDataSlot[] paintsDataSlots)
        {
            int PaintsDataSlotsLength = paintsDataSlots.Length;
            PaintSpecifications[] PSs = new PaintSpecifications[PaintsDataSlotsLength];

            for (int i = 0; i < PaintsDataSlotsLength; i++)
            {

                PaintSpecifications PS = new PaintSpecifications(paintsDataSlots[i].paintSpecs.isUnlocked,
                                                                 paintsDataSlots[i].paintSpecs.price);

                PSs[i] = PS;
            }

            return PSs;
        }

        /// <summary>
        /// This iterates over the slots that both the live array and the saved data hold, so a
        /// slot added since the save keeps its asset values. The byte index wraps past 255
        /// entries.
        /// </summary>
        public void recreatePaintsDataSlots(ref PaintDataSlot[] paintsDataSlotsRef)
        {
            for (byte i = 0; i < paintsDataSlotsRef.Length && i < paintsSpecification.Length; i++)
            {
                paintsDataSlotsRef[i].paintSpecs = paintsSpecification[i];
            }
        }
    }
}
