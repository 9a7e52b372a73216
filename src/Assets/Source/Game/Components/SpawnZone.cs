using Assets.Source.Game.Race;
using UnityEngine;

namespace Assets.Source.Game.Components
{
    /// <summary>
    /// The box around the spawn points, ahead of the player. Its BoxCollider gives the box;
    /// TrafficMaster spawns no car while another is inside it.
    /// </summary>
    [RequireComponent(typeof(BoxCollider))]
    public class SpawnZone : MonoBehaviour
    {
        /// <summary>
        /// True while an active traffic car's position lies inside the box.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                BoxCollider box = GetComponent<BoxCollider>();
                Vector3 center = transform.position + box.center;

                foreach (GameObject trafficCar in TrafficMaster.instance.trafficCarsPool)
                {
                    if (!trafficCar.activeSelf)
                        continue;

                    Vector3 offset = trafficCar.transform.position - center;

                    if (Mathf.Abs(offset.x) <= box.size.x / 2 &&
                        Mathf.Abs(offset.y) <= box.size.y / 2 &&
                        Mathf.Abs(offset.z) <= box.size.z / 2)
                    {
                        return true;
                    }
                }

                return false;
            }
        }
    }
}
