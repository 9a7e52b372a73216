/*
 * Pairs a named car slot with its object and a serializable set of specifications. The
 * specifications hold current speed, handling and braking stats, each with a lower default bound
 * and an upper limit, plus an unlock flag and a price. The constructor clamps each stat between
 * its two bounds.
 */
using System;
using UnityEngine;

namespace Assets.Source.DataControl.CarsData.Components
{
    [Serializable]
    public class CarDataSlot
    {
        public string slotName;
        [SerializeField]
        public CarObject carObject;
        [SerializeField]
        public CarSpecifications carSpecs;
    }

    [Serializable]
    public struct CarSpecifications
    {
        /// <summary>
        /// Current stat values. The constructor keeps each one between its DefaultVal and LimitVal.
        /// </summary>
        public ushort speed;
        public ushort handling;
        public ushort braking;
        public bool isUnlocked;
        public ushort price;
        /// <summary>
        /// Each DefaultVal is the lowest value its stat may take, and each LimitVal is the highest.
        /// </summary>
        public ushort speedDefaultVal;
        public ushort speedLimitVal;
        public ushort handlingDefaultVal;
        public ushort handlingLimitVal;
        public ushort brakingDefaultVal;
        public ushort brakingLimitVal;

        public CarSpecifications(ushort speedDefaultVal,
                                 ushort speedLimitVal,
                                 ushort speed, 
                                 ushort handlingDefaultVal,
                                 ushort handlingLimitVal,
                                 ushort handling, 
                                 ushort brakingDefaultVal,
                                 ushort brakingLimitVal,
                                 ushort braking,
                                 bool isUnlocked, 
                                 ushort price)
        {
            this.speedLimitVal = speedLimitVal;
            this.handlingLimitVal = handlingLimitVal;
            this.brakingLimitVal = brakingLimitVal;
            this.speedDefaultVal = speedDefaultVal;
            this.handlingDefaultVal = handlingDefaultVal;
            this.brakingDefaultVal = brakingDefaultVal;

            // The limit is tested first, so it wins when the bounds overlap. With default 20 and
            // limit 80, a speed of 90 becomes 80, 10 becomes 20 and 50 stays 50. With default 50
            // and limit 40, a speed of 45 becomes 40.
            if(speed > speedLimitVal)
            {
                this.speed = speedLimitVal;
            }
            else if (speed < speedDefaultVal)
            {
                this.speed = speedDefaultVal;
            }
            else
            {
                this.speed = speed;
            }

            if (handling > handlingLimitVal)
            {
                this.handling = handlingLimitVal;
            }
            else if (handling < handlingDefaultVal)
            {
                this.handling = handlingDefaultVal;
            }
            else
            {
                this.handling = handling;
            }

            if (braking > brakingLimitVal)
            {
                this.braking = brakingLimitVal;
            }
            else if (braking < brakingDefaultVal)
            {
                this.braking = brakingDefaultVal;
            }
            else
            {
                this.braking = braking;
            }

            if (price < 0)
            {
                this.price = 0;
            }
            else
            {
                this.price = price;
            }
            
            this.isUnlocked = isUnlocked;
            
        }
    }
}
