namespace Assets.Source.GarageSystem.Components
{
    using UnityEngine;

    /// <summary>Represents a script that holds the properties for a garage paint.</summary>
    public class GaragePaint : MonoBehaviour
    {
        /// <summary>The paint to apply over the garage car</summary>
        public Color paintColor;

        /// <summary>The flag that indicates if the player purchased the paint</summary>
        [ShowOnly]
        public bool isUnlocked;

        /// <summary>The paint's market price</summary>
        [HideInInspector]
        public ushort price;
    }
}
