using System;
using UnityEngine;

namespace Assets.Source.DataControl.CarsData.Components
{
    /// <summary>
    /// The objects of a wheel slot: the wheel the garage puts on each anchor of every car.
    /// </summary>
    [Serializable]
    public class WheelObjects
    {
        public GameObject garageWheelPrefab;
    }
}
