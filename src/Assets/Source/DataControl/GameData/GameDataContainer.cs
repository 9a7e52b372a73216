using Assets.Source.DataControl.Base;
using UnityEngine;

namespace Assets.Source.DataControl.GameData
{
    /// <summary>
    /// Asset holding the choices that carry from the menu and garage into the race, and the
    /// traffic tuning; the static instance is set only when initializeContainer runs.
    /// </summary>
    public class GameDataContainer : BaseDataContainer
    {
        public enum WORLD_TYPE { WORLD_DELHI, WORLD_MUMBAI, WORLD_BANGALORE, WORLD_CHENNAI, WORLD_KOLKATA, WORLD_PUNE, WORLD_HYDERABAD }

        /// <summary>START opens the garage straight away; the others open the location panel.</summary>
        public enum GARAGE_TYPE { START, CITY, GARAGE }

        public enum GAME_TYPE { ONE_WAY, TWO_WAYS }

        #region Inspector Fields
        public static GameDataContainer instance;

        [Header("Selections")]
        public WORLD_TYPE worldType;
        public GARAGE_TYPE garageType;
        public GAME_TYPE gameType;

        /// <summary>Seconds between two spawn attempts.</summary>
        [Header("Traffic")]
        public float spawnDelayTimer;
        /// <summary>Traffic cars made once per race and reused.</summary>
        public int trafficPoolSize;
        /// <summary>Traffic spawns only while the player's real speed is at least this.</summary>
        public float startSpawnSpeed;
        #endregion

        public override void initializeContainer()
        {
            instance = this;
        }
    }
}
