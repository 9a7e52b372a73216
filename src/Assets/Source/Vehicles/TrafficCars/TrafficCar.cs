using Assets.Source.DataControl.GameData;
using Assets.Source.Game.Race;
using Assets.Source.Vehicles.Base;
using UnityEngine;

namespace Assets.Source.Vehicles.TrafficCars
{
    /// <summary>
    /// A pooled traffic car. Its spawn point gives its lane: it starts there when activated and
    /// drives along that lane, with the player in ONE_WAY; in TWO_WAYS the lanes left of the
    /// middle drive toward the player. The player's horn sends it to a neighbouring lane.
    /// </summary>
    [RequireComponent(typeof(BoxCollider))]
    public class TrafficCar : MonoBehaviour
    {
        #region Inspector vars

        /// <summary>Metres per second along the lane.</summary>
        public float driveSpeed = 15f;
        /// <summary>Metres per second across the road while moving to its lane.</summary>
        public float laneChangeSpeed = 4f;
        /// <summary>The horn reaches cars up to this far ahead of the player.</summary>
        public float hornDistance = 40f;
        /// <summary>A car this close across the road to the player is in the player's lane.</summary>
        public float hornLaneGap = 1.75f;

        #endregion Inspector vars

        #region Private vars

        private Transform _spawnReference;

        #endregion Private vars

        #region Unity methods

        /// <summary>
        /// A new pool copy is enabled before it has a spawn point; it is placed when it is next
        /// activated.
        /// </summary>
        public void OnEnable()
        {
            if (_spawnReference != null)
            {
                transform.position = _spawnReference.position;
            }
        }

        public void Update()
        {
            if (!RaceMaster.instance.IsGameOn)
                return;

            updateHorn();
            drive();
        }

        #endregion Unity methods

        #region Instance methods

        public void setSpawnReference(Transform spawnReference)
        {
            _spawnReference = spawnReference;
        }

        /// <summary>
        /// A horn while this car is ahead of the player, near and in its lane sends it to a
        /// neighbouring lane.
        /// </summary>
        private void updateHorn()
        {
            BasePlayerCar player = TrafficMaster.instance.playerCarReference;

            if (!InputMaster.instance.control.isUsingHorn || player == null)
                return;

            float ahead = transform.position.z - player.transform.position.z;
            float across = Mathf.Abs(transform.position.x - player.transform.position.x);

            if (ahead > 0 && ahead < hornDistance && across < hornLaneGap)
            {
                setSpawnReference(TrafficMaster.instance.getRandomNearSpawnPoint(_spawnReference));
            }
        }

        /// <summary>
        /// Moves along the road in its lane's direction and across toward its lane.
        /// </summary>
        private void drive()
        {
            float laneX = _spawnReference.position.x;
            float direction = 1f;

            if (GameDataContainer.instance.gameType == GameDataContainer.GAME_TYPE.TWO_WAYS &&
                laneX < RaceMaster.instance.roadMiddleX)
            {
                direction = -1f;
            }

            Vector3 position = transform.position;
            position.x = Mathf.MoveTowards(position.x, laneX, laneChangeSpeed * Time.deltaTime);
            position.z += direction * driveSpeed * Time.deltaTime;
            transform.position = position;
        }

        #endregion Instance methods
    }
}
