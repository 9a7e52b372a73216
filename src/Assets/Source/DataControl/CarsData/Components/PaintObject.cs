using System;
using UnityEngine;

namespace Assets.Source.DataControl.CarsData.Components
{
    /// <summary>
    /// The objects of a paint slot: the garage paint and its colour, which tints the paint button.
    /// </summary>
    [Serializable]
    public class PaintObject
    {
        public GameObject garagePaintPrefab;
        public Color garagePaintColor;
    }
}
