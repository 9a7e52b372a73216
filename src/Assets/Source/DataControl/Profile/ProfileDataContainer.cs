using Assets.Source.DataControl.Base;
using Assets.Source.DataControl.Components;
using Assets.Source.DataControl.GameData;
using System;
using TrafficRacerUtility;
using UnityEngine;

namespace Assets.Source.DataControl.Profile
{
    /// <summary>
    /// Asset holding the player's cash and best score for each road mode; it saves to and loads
    /// from ProfileData.dat in the persistent data path.
    /// </summary>
    public class ProfileDataContainer : BaseDataContainer
    {
        #region Inspector Fields
        public static ProfileDataContainer instance;

        [Header("New profile")]
        public int startCash;
        #endregion

        /// <summary>
        /// Null until loadContainer has run.
        /// </summary>
        private ProfileDataObject profileData;

        public override void initializeContainer()
        {
            instance = this;
        }

        #region Profile values

        public int getUserCash()
        {
            return profileData.cash;
        }

        /// <summary>
        /// Takes the amount without a balance check; callers check the cash first.
        /// </summary>
        public void subtractCash(int amount)
        {
            profileData.cash -= amount;
        }

        public void addCash(int amount)
        {
            profileData.cash += amount;
        }

        public float getHighestScore(GameDataContainer.GAME_TYPE type)
        {
            if (type == GameDataContainer.GAME_TYPE.ONE_WAY)
            {
                return profileData.highestScoreOneWay;
            }

            return profileData.highestScoreTwoWays;
        }

        /// <summary>
        /// Stores the score as given; the caller decides whether it beats the old best.
        /// </summary>
        public void setHighestScore(GameDataContainer.GAME_TYPE type, float score)
        {
            if (type == GameDataContainer.GAME_TYPE.ONE_WAY)
            {
                profileData.highestScoreOneWay = score;
            }
            else
            {
                profileData.highestScoreTwoWays = score;
            }
        }

        #endregion

        public override void saveContainer()
        {
            string filename = "ProfileData.dat";
            string filePath = Application.persistentDataPath;
            string path = string.Format("{0}/{1}", filePath, filename);

            bool isReadable = false;
            DataSerializer.WriteToBinaryFile(path, profileData, isReadable);

            Debug.Log("<color=green>[Save report] saved <b>profile</b> data</color>\npath: " + path);
        }

        /// <summary>
        /// Any failure while reading the file, including a missing file, falls back to a fresh
        /// profile that is written at once.
        /// </summary>
        public override void loadContainer()
        {
            try
            {
                string filename = "ProfileData.dat";
                string filePath = Application.persistentDataPath;
                string path = string.Format("{0}/{1}", filePath, filename);

                profileData = DataSerializer.ReadFromBinaryFile<ProfileDataObject>(path);

                Debug.Log("<color=orange>[Load report] loaded <b>profile</b> data</color>\npath: " + path);
            }
            catch (Exception)
            {
                createContainerData();
            }
        }

        /// <summary>
        /// Unlike the cars catalogue, the profile is reset first, so the file holds the fresh
        /// profile.
        /// </summary>
        public override void createContainerData()
        {
            resetContainer();

            string filename = "ProfileData.dat";
            string filePath = Application.persistentDataPath;
            string path = string.Format("{0}/{1}", filePath, filename);

            bool isReadable = false;
            DataSerializer.WriteToBinaryFile(path, profileData, isReadable);

            Debug.Log("<color=red>[Create report] created <b>profile</b> data</color>\npath: " + path);
        }

        /// <summary>
        /// A new profile: the start cash and no best scores.
        /// </summary>
        public override void resetContainer()
        {
            profileData = new ProfileDataObject(startCash, 0f, 0f);
        }
    }
}
