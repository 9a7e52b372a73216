using System;
using UnityEngine;

namespace Assets.Source.Vehicles.Components
{
    /// <summary>
    /// The four points of a car model where its wheels are mounted.
    /// </summary>
    [Serializable]
    public class WheelsAnchors
    {
        public Transform frontLeft;
        public Transform frontRight;
        public Transform rearLeft;
        public Transform rearRight;
    }
}
