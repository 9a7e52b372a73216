using System;
using Assets.Source.DataControl.Components;

namespace Assets.Source.Vehicles.Components
{
    /// <summary>
    /// The car the garage has on screen: which model, wheels and paint, and its stats. It holds
    /// plain values only, so it is saved with the cars data and outlives the garage scene; the race
    /// builds the player's car from it.
    /// </summary>
    [Serializable]
    public class VehicleCreatorModule
    {
        /// <summary>Index of the car in the catalogue.</summary>
        public int carIndex;
        /// <summary>Slot name of the car.</summary>
        public string carName;
        /// <summary>Index of the wheel set in the catalogue.</summary>
        public int wheelsIndex;
        /// <summary>The body colour; the garage only hands over paints it shows on the car.</summary>
        public PaintDataSlotExtended paint;
        public ushort speed;
        public ushort handling;
        public ushort braking;
    }
}
