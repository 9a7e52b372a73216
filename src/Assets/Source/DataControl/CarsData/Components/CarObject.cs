using System;
using UnityEngine;

namespace Assets.Source.DataControl.CarsData.Components
{
    /// <summary>
    /// The objects of a car slot: the model the garage spawns.
    /// </summary>
    [Serializable]
    public class CarObject
    {
        public GameObject garageCarPrefab;
    }
}
