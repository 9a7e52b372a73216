/*
 * Keeps a fixed pool of traffic cars and switches them on at spawn points during a race. Start
 * copies the spawn delay and pool size from GameDataContainer, and the first Update then builds
 * the pool, so the pool is made with those settings. While RaceMaster reports the game on, each
 * frame rechecks whether the player car is fast enough. If it is, a timer counts down and then
 * activates a random pooled car. resetCar, hooked to DisableTrigger.onTouchDisable, hides a car
 * and moves it to a new random spawn point so it can be reused.
 */
using Assets.Source.DataControl.Traffic;

namespace Assets.Source.Game.Race
{
    using System.Collections.Generic;
    using System.Linq;

    using Assets.Source.Containers;
    using Assets.Source.DataControl.GameData;
    using Assets.Source.Game.Components;
    using Assets.Source.Utilities;
    using Assets.Source.Vehicles.Base;

    using Assets.Source.Vehicles.TrafficCars;

    using UnityEngine;

    using Random = UnityEngine.Random;

    public class TrafficMaster : MonoBehaviour, IMessaging, ISingleton
    {
        public static TrafficMaster instance;

        /// <summary>
        /// Stays null until BasePlayerCar.onPlayerRef delivers the player car. Until then
        /// updateTrafficCreator leaves spawn permission false, so nothing spawns.
        /// </summary>
        public BasePlayerCar playerCarReference;
        public SpawnZone spawnZone;

        public List<Transform> spawnPoints = new List<Transform>();
        public List<GameObject> trafficCarsPool = new List<GameObject>();

        public ushort carsEnabled;

        private int _poolSize;

        private float _spawnDelayTimerMax = 1;
        /// <summary>
        /// Starts at zero, so the first spawn is tried on the first frame in which spawning is
        /// permitted.
        /// </summary>
        private float _spawnDelayTimer;
        
        private bool _globalSpawnPermission;
        private bool _isPoolCreated;

        private Vector3 _resetPosition = Vector3.zero;

        #region MonoMethods

        public void OnEnable()
        {
            this.subscribe();
        }

        public void OnDisable()
        {
            this.unsubscribe();
        }

        public void Awake()
        {
            this.singleton();
        }

        public void Start()
        {
            this.initializeTrafficCreator();
        }

        public void Update()
        {
            // The pool is built in the first Update rather than in Start, so _poolSize has already
            // been read. It is built once, whether or not a race is running.
            if (!this._isPoolCreated)
            {
                this._isPoolCreated = true;
                this.createPoolTrafficCars();
            }

            // Permission is refreshed before the countdown, so the timer only advances in frames
            // where the player is at or above startSpawnSpeed.
            if (RaceMaster.instance.IsGameOn)
            {
                this.updateTrafficCreator();
                this.updateSpawning();
            }
        }

        #endregion

        #region InitMethods

        private void initializeTrafficCreator()
        {
            if (this.spawnPoints.Count == 0)
            {
                Debug.LogError("Forward Spawn points list is null");
            }

            this._spawnDelayTimerMax = GameDataContainer.instance.spawnDelayTimer;
            this._poolSize = GameDataContainer.instance.trafficPoolSize;
        }

        private void createPoolTrafficCars()
        {
            byte index;
            var length = (byte)TrafficResourcesContainer.instance.trafficCars.Count;

            byte indexSpawn;
            var lengthSpawn = (byte)this.spawnPoints.Count;

            // Each car gets a random prefab from TrafficResourcesContainer and a random spawn
            // point. The same point is handed to the car through setSpawnReference.
            for (ushort i = 0; i < this._poolSize; i++)
            {
                index = (byte)Random.Range(0, length);
                indexSpawn = (byte)Random.Range(0, lengthSpawn);

                var original = TrafficResourcesContainer.instance.trafficCars[index].gameObject;

                var trafficCarObject = (GameObject)Instantiate(original, 
                    this.spawnPoints[indexSpawn].position, 
                    Quaternion.identity);
                
                trafficCarObject.name += " " + i;
                
                var trafficCarScript = trafficCarObject.GetComponent<TrafficCar>();
                trafficCarScript.setSpawnReference(this.spawnPoints[indexSpawn]);

                trafficCarObject.SetActive(false);
                trafficCarObject.transform.parent = ContainerMaster.instance.trafficContainer;

                this.trafficCarsPool.Add(trafficCarObject);
            }
        }

        #endregion

        #region UpdateMethods

        private void updateTrafficCreator()
        {
            if (this.playerCarReference != null)
            {
                // Recomputed every frame. Dropping below startSpawnSpeed stops spawning at once
                // and freezes the timer where it was.
                this._globalSpawnPermission = this.playerCarReference.carDashboard.actualRealSpeed >=
                                              GameDataContainer.instance.startSpawnSpeed;
            }
        }

        private void updateSpawning()
        {
            if (!this._globalSpawnPermission)
            {
                return;
            }

            // Example: with a max of 1.5 and 0.02 s frames, the timer reaches zero after 75
            // frames; one spawn is then tried and the timer goes back to the max.
            this._spawnDelayTimer -= Time.deltaTime;

            if (this._spawnDelayTimer > 0)
            {
                return;
            }

            this.spawnCar();
            // The timer resets even when spawnCar activates nothing, so a busy zone or an already
            // active car costs a whole delay period.
            this._spawnDelayTimer = this._spawnDelayTimerMax;
        }

        #endregion

        #region PrivateMethods

        private void spawnCar()
        {
            byte index;
            var length = (byte)this.trafficCarsPool.Count;

            // One random pool slot is tried per call, with no search for another idle car.
            index = (byte)Random.Range(0, length);

            var carObject = this.trafficCarsPool[index];

            if (this.spawnZone.IsBusy)
            {
                return;
            }

            if (carObject.activeSelf)
            {
                return;
            }

            carObject.SetActive(true);
        }

        public void resetCar(GameObject trafficCarObject)
        {
            byte index;
            var length = (byte)this.spawnPoints.Count;

            index = (byte)Random.Range(0, length);

            if (!trafficCarObject.activeSelf)
            {
                return;
            }

            trafficCarObject.SetActive(false);

            if (!trafficCarObject.GetComponent<BoxCollider>().enabled)
            {
                trafficCarObject.GetComponent<BoxCollider>().enabled = true;
            }

            // The car is moved while inactive, so it appears at the new point the next time
            // spawnCar picks it.
            this._resetPosition = this.spawnPoints[index].position;
            trafficCarObject.GetComponent<TrafficCar>().setSpawnReference(this.spawnPoints[index]);
            trafficCarObject.transform.position = this._resetPosition;
        }

        /// <summary>
        /// Returns the neighbour of the given point in list order. The first point gives the
        /// second, the last gives the one before it, and any other point gives its left or right
        /// neighbour with equal odds. Needs at least two spawn points.
        /// </summary>
        public Transform getRandomNearSpawnPoint(Transform currentSpawnPoint)
        {
            var currentIndex = (byte)this.spawnPoints.IndexOf(currentSpawnPoint);
            var lengthIndex = (byte)(this.spawnPoints.Count - 1);

            byte newIndex;

            if (currentIndex == 0)
            {
                newIndex = 1;
                return this.spawnPoints.ElementAt(newIndex);
            }

            if (currentIndex == lengthIndex)
            {
                newIndex = (byte)(lengthIndex - 1);
                return this.spawnPoints.ElementAt(newIndex);
            }

            var leftIndex = (byte)(currentIndex - 1);
            var rightIndex = (byte)(currentIndex + 1);

            // Random.Range with ints excludes the upper bound, so this yields -1 or 0. As a byte,
            // -1 becomes 255, which is above 0 and picks leftIndex; 0 picks rightIndex.
            var chance = (byte)Random.Range(-1, 1);

            newIndex = chance > 0 ? leftIndex : rightIndex;


            return this.spawnPoints.ElementAt(newIndex);
        }

        #endregion

        #region Messaging

        private void receivePlayerReference(object val)
        {
            this.playerCarReference = (BasePlayerCar)val;
        }

        public void subscribe()
        {
            BasePlayerCar.onPlayerRef += this.receivePlayerReference;
            DisableTrigger.onTouchDisable += this.resetCar;
        }

        public void unsubscribe()
        {
            BasePlayerCar.onPlayerRef -= this.receivePlayerReference;
            DisableTrigger.onTouchDisable -= this.resetCar;
        }

        #endregion

        #region ISingleton

        public void singleton()
        {
            // A later copy destroys its whole GameObject at once, and the first instance stays in
            // instance.
            if (instance != null)
            {
                DestroyImmediate(this.gameObject);
            }
            else
            {
                instance = this;
            }
        }

        #endregion
    }
}
