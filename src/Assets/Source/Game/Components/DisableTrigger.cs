using Assets.Source.Game.Race;
using UnityEngine;

namespace Assets.Source.Game.Components
{
    /// <summary>
    /// The argument is the traffic car that touched the trigger.
    /// </summary>
    public delegate void onTouch(GameObject trafficCar);

    /// <summary>
    /// A line across the road behind the player. Each active traffic car that falls behind it is
    /// reported, and TrafficMaster returns it to the pool.
    /// </summary>
    public class DisableTrigger : MonoBehaviour
    {
        public static event onTouch onTouchDisable;

        public void Update()
        {
            if (onTouchDisable == null)
                return;

            foreach (GameObject trafficCar in TrafficMaster.instance.trafficCarsPool)
            {
                if (trafficCar.activeSelf && trafficCar.transform.position.z < transform.position.z)
                {
                    onTouchDisable(trafficCar);
                }
            }
        }
    }
}
