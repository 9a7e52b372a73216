using System.Collections.Generic;
using Assets.Source.DataControl.Base;
using Assets.Source.Vehicles.TrafficCars;
using UnityEngine;

namespace Assets.Source.DataControl.Traffic
{
    /// <summary>
    /// Asset holding the traffic car prefabs the race pools; the static instance is set only when
    /// initializeContainer runs.
    /// </summary>
    public class TrafficResourcesContainer : BaseDataContainer
    {
        #region Inspector Fields
        public static TrafficResourcesContainer instance;

        [Header("Traffic prefabs")]
        public List<TrafficCar> trafficCars;
        #endregion

        public override void initializeContainer()
        {
            instance = this;
        }
    }
}
