namespace TrafficRacerUtility
{
    public static class UtilityMethods
    {
        /// <summary>
        /// Maps value linearly from [fromMin, fromMax] onto [toMin, toMax], without clamping. For
        /// example, 30 from 0..60 onto 0..1 gives 0.5.
        /// </summary>
        public static float getMappedValue(float value, float fromMin, float fromMax, float toMin, float toMax)
        {
            return (value - fromMin) / (fromMax - fromMin) * (toMax - toMin) + toMin;
        }
    }
}
