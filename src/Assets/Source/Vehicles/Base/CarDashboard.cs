using System;

namespace Assets.Source.Vehicles.Base
{
    /// <summary>
    /// What the player car's dashboard shows.
    /// </summary>
    [Serializable]
    public class CarDashboard
    {
        /// <summary>
        /// The speed in dashboard units: km/h times 6.5, so UiRaceMaster divides by 6.5 to show
        /// km/h.
        /// </summary>
        public float actualRealSpeed;
    }
}
