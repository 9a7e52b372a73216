/*
 * Pairs a named paint slot with its object and a serializable unlock flag and price. The
 * constructor copies both values into the struct.
 */
using System;
using UnityEngine;

namespace Assets.Source.DataControl.CarsData.Components
{
    [Serializable]
    public class PaintDataSlot
    {
        public string slotName;
        [SerializeField]
        public PaintObject paintObject;
        [SerializeField]
        public PaintSpecifications paintSpecs;
    }

    [Serializable]
    public struct PaintSpecifications
    {
        public bool isUnlocked;
        public ushort price;

        public PaintSpecifications(bool isUnlocked, ushort price)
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
