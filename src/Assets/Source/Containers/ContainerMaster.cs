/*
 * Keeps one ContainerMaster reachable through the static instance field, along with four Transform
 * references assigned in the Inspector. On Awake the component registers itself, or destroys its
 * own GameObject if an instance is already registered. Only the registered instance goes on to
 * check the four references.
 */
using Assets.Source.Utilities;
using UnityEngine;

namespace Assets.Source.Containers
{
    public class ContainerMaster : MonoBehaviour, ISingleton
    {
        public static ContainerMaster instance;

        public Transform triggersContainer;
        public Transform spawnPointsContainer;
        public Transform trafficContainer;
        public Transform tilesContainer;

        public void Awake()
        { 
            singleton();
            // singleton() may have just destroyed this object, so this check stops a duplicate
            // from running initialization.
            if (instance == this)
                initialize();
        }

        /// <summary>
        /// Only logs an error for each unassigned Transform and does not stop startup.
        /// </summary>
        private void initialize()
        {
            if (triggersContainer == null)
            {
                Debug.LogError("Triggers container is null");
            }

            if (spawnPointsContainer == null)
            {
                Debug.LogError("Spawn points container is null");
            }

            if (trafficContainer == null)
            {
                Debug.LogError("Traffic container is null");
            }

            if (tilesContainer == null)
            {
                Debug.LogError("Tiles container is null");
            }
        }

        public void singleton()
        {
            // check this instance, if there is another ContainerMaster instance destroy it
            if (instance != null)
            {
                // DestroyImmediate removes this component's own GameObject, so the first
                // registered ContainerMaster is the one that survives.
                DestroyImmediate(gameObject);
                return;
            }

            // if it is the singular instance assign it a a persistent field
            else
            {
                instance = this;
            }
        }
    }
}
