using Assets.Source.DataControl.Base;
using UnityEngine;

namespace Assets.Source.DataControl
{
    /// <summary>
    /// Starts the data containers. It is kept across scenes; the first copy initializes and loads
    /// every container in its Awake, before any Start reads them, and saves them all when the
    /// application pauses or quits. Containers without a file keep the empty save hook.
    /// </summary>
    public class DataMaster : MonoBehaviour
    {
        #region Inspector Fields
        public BaseDataContainer[] containers;
        #endregion

        private static DataMaster instance;

        public void Awake()
        {
            // A later copy, such as the one in a reloaded loading scene, destroys itself, so the
            // containers are loaded only once per run.
            if (instance == null)
            {
                DontDestroyOnLoad(this.gameObject);
                instance = this;
                startContainers();
            }
            else if (instance != this)
            {
                Destroy(gameObject);
            }
        }

        public void OnApplicationPause(bool isPaused)
        {
            if (isPaused)
            {
                saveContainers();
            }
        }

        public void OnApplicationQuit()
        {
            saveContainers();
        }

        private void startContainers()
        {
            foreach (BaseDataContainer container in containers)
            {
                container.initializeContainer();
                container.loadContainer();
            }
        }

        private void saveContainers()
        {
            foreach (BaseDataContainer container in containers)
            {
                container.saveContainer();
            }
        }
    }
}
