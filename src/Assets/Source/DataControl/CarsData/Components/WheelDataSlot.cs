/*
 * Pairs a named wheel slot with its wheel object and a serializable unlock flag and price. The
 * constructor copies both values into the struct.
 */
using System;
using UnityEngine;

namespace Assets.Source.DataControl.CarsData.Components
{
    [Serializable]
    public class WheelDataSlot
    {
        public string slotName;
        [SerializeField]
        public WheelObjects wheelObject;
        [SerializeField]
        public WheelSpecifications wheelSpecs;
    }

    [Serializable]
    public struct WheelSpecifications
    {
        public bool isUnlocked;
        public ushort price;

        public WheelSpecifications(bool isUnlocked, ushort price)
        {
            this.isUnlocked = isUnlocked;

            if (price < 0)
            {
                this.price = 0;
            }
            else
            {
                this.price = price;
            }
        }
    }
}
