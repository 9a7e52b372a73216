using Assets.Source.DataControl.Base;
using UnityEngine;

namespace Assets.Source.DataControl.GamePreferences
{
    /// <summary>
    /// Asset holding the upgrade tuning; the static instance is set only when initializeContainer
    /// runs.
    /// </summary>
    public class GamePrefsContainer : BaseDataContainer
    {
        #region Inspector Fields
        public static GamePrefsContainer instance;

        /// <summary>Points a stat gains with one upgrade.</summary>
        [Header("Upgrades")]
        public ushort upgradePercentage;
        /// <summary>Price of the first upgrade; upgrade n costs n times this.</summary>
        public ushort startUpgradePrice;
        #endregion

        public override void initializeContainer()
        {
            instance = this;
        }
    }
}
