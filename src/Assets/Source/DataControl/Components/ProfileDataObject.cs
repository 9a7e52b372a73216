/*
 * Serializable profile record holding cash and the two best scores. The constructor copies all
 * three values as given.
 */
using System;

namespace Assets.Source.DataControl.Components
{
    [Serializable]
    public class ProfileDataObject
    {
        public int cash;
        public float highestScoreOneWay;
        public float highestScoreTwoWays;

        public ProfileDataObject(int cash, float highestScoreOneWay, float highestScoreTwoWays)
        {
            this.cash = cash;
            this.highestScoreOneWay = highestScoreOneWay;
            this.highestScoreTwoWays = highestScoreTwoWays;
        }
    }
}
