using UnityEngine;

namespace Assets.Source.Utilities
{
    /// <summary>
    /// MonoBehaviour that keeps a reference to its own GameObject; subclasses call
    /// initializeCustomMono in Awake before they use cGameObject.
    /// </summary>
    public class CustomMono : MonoBehaviour
    {
        /// <summary>The cached GameObject; null until initializeCustomMono runs.</summary>
        protected GameObject cGameObject;

        protected void initializeCustomMono()
        {
            cGameObject = gameObject;
        }
    }
}
