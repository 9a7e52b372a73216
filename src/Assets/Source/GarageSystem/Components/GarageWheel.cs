namespace Assets.Source.GarageSystem.Components
{
    using UnityEngine;

    /// <summary>Represents a script that holds the properties for the garage car wheels.</summary>
    [System.Serializable]
    public class GarageWheel : MonoBehaviour
    {
        /// <summary>The flag that indicates if the player purchased the wheel</summary>
        [ShowOnly]
        public bool isUnlocked;

        /// <summary>The wheel's market price</summary>
        [HideInInspector]
        public ushort price;
    }
}
