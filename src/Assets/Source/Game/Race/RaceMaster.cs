/*
 * Scores one race and settles its end. The player car arrives through the
 * BasePlayerCar.onPlayerRef event, which sets the car, its box and its starting z. From then on,
 * each frame of Update adds distance, high-speed time, oncoming-lane time and close overtakes, all
 * read from TrafficMaster's pool. It then tests for a crash. A crash calls endRace once, which
 * stops the scoring, records the best score, pays cash and saves. GameDataContainer,
 * ProfileDataContainer and CarsResourcesContainer must already be initialized, since their static
 * instances are read directly.
 */
namespace Assets.Source.Game.Race
{
    using System.Collections.Generic;

    using Assets.Source.DataControl.GameData;
    using Assets.Source.DataControl.Profile;
    using Assets.Source.DataControl.VehiclesData;
    using Assets.Source.Utilities;
    using Assets.Source.Vehicles.Base;

    using UnityEngine;

    /// <summary>
    /// Runs the race from its first frame until the player's car meets an active traffic car:
    /// counts the distance and the scores while it is on, then keeps the best score and pays the
    /// earned cash. Collisions are measured here as overlaps of the BoxColliders' boxes.
    /// </summary>
    public class RaceMaster : MonoBehaviour, IMessaging, ISingleton
    {
        /// <summary>
        /// Set by singleton in Awake; the traffic and scoring code reaches the race through it.
        /// </summary>
        public static RaceMaster instance;

        /// <summary>
        /// Stays null until receivePlayerReference runs; until then Update skips every step.
        /// </summary>
        public BasePlayerCar playerCarReference;

        /// <summary>In TWO_WAYS the lanes left of this x drive toward the player.</summary>
        [Header("Road")]
        public float roadMiddleX = 0f;

        [Header("Scores")]
        public float distanceScorePerKm = 100f;
        /// <summary>In the dashboard's units: 650 shows as 100 km/h.</summary>
        public float highSpeed = 650f;
        /// <summary>
        /// Example: 12.47 s above highSpeed gives (int)124.7 = 124 points.
        /// </summary>
        public float highSpeedScorePerSecond = 10f;
        /// <summary>Metres between the sides of the two cars for a close overtake.</summary>
        public float closeOvertakeGap = 2f;
        public int closeOvertakeScore = 50;
        public float oppositeDirScorePerSecond = 20f;

        /// <summary>
        /// Read by updateOvertakes and checkCrash, so both depend on the player reference having
        /// arrived first.
        /// </summary>
        private BoxCollider _playerBox;
        /// <summary>
        /// The player's z from the previous frame, so each frame adds only its own movement.
        /// </summary>
        private float _lastPlayerZ;
        private float _highSpeedTime;
        private float _oppositeDirTime;
        /// <summary>
        /// The active traffic cars that were ahead of the player last frame; updateOvertakes
        /// replaces it every frame.
        /// </summary>
        private HashSet<GameObject> _carsAhead = new HashSet<GameObject>();

        #region Properties

        /// <summary>
        /// Set true in Start and false in endRace; nothing in this class turns it back on.
        /// </summary>
        public bool IsGameOn { get; private set; }

        /// <summary>Kilometres driven.</summary>
        public float DistanceTraveled { get; private set; }

        public int DistanceScore
        {
            // The result is truncated: 1.237 km * 100 = 123.7 shows as 123.
            get { return (int)(this.DistanceTraveled * this.distanceScorePerKm); }
        }

        public int HighSpeedScore
        {
            get { return (int)(this._highSpeedTime * this.highSpeedScorePerSecond); }
        }

        public int CloseOvertakes { get; private set; }

        public int OvertakesScore
        {
            get { return this.CloseOvertakes * this.closeOvertakeScore; }
        }

        /// <summary>Whole seconds on the oncoming lanes.</summary>
        public int OppositeDirTime
        {
            get { return (int)this._oppositeDirTime; }
        }

        public int OppositeDirScore
        {
            get { return (int)(this._oppositeDirTime * this.oppositeDirScorePerSecond); }
        }

        public int TotalScore
        {
            get
            {
                // Each part is truncated on its own before the sum, so the total can be a few
                // points below the untruncated figure.
                return this.DistanceScore + this.HighSpeedScore + this.OvertakesScore +
                       this.OppositeDirScore;
            }
        }

        #endregion

        #region MonoMethods

        /// <summary>
        /// Subscribing here means a player reference broadcast while this object is enabled is
        /// always caught.
        /// </summary>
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
            this.IsGameOn = true;
        }

        public void Update()
        {
            if (!this.IsGameOn || this.playerCarReference == null)
            {
                return;
            }

            // checkCrash runs last, so this frame's scoring is already counted when endRace reads
            // TotalScore.
            this.updateDistance();
            this.updateHighSpeed();
            this.updateOppositeDirection();
            this.updateOvertakes();
            this.checkCrash();
        }

        #endregion

        #region UpdateMethods

        private void updateDistance()
        {
            var playerZ = this.playerCarReference.transform.position.z;

            // z units are divided by 1000 to give kilometres: moving from z 120 to 135 adds 0.015.
            this.DistanceTraveled += (playerZ - this._lastPlayerZ) / 1000f;
            this._lastPlayerZ = playerZ;
        }

        private void updateHighSpeed()
        {
            // The test is strict, so a speed exactly equal to highSpeed earns nothing.
            if (this.playerCarReference.carDashboard.actualRealSpeed > this.highSpeed)
            {
                this._highSpeedTime += Time.deltaTime;
            }
        }

        private void updateOppositeDirection()
        {
            // In ONE_WAY, no oncoming time is ever counted, whatever the car's x.
            if (GameDataContainer.instance.gameType == GameDataContainer.GAME_TYPE.TWO_WAYS &&
                this.playerCarReference.transform.position.x < this.roadMiddleX)
            {
                this._oppositeDirTime += Time.deltaTime;
            }
        }

        /// <summary>
        /// A car that was ahead of the player last frame and is not now has been passed; it counts
        /// when the gap between the sides of the two cars is small.
        /// </summary>
        private void updateOvertakes()
        {
            var playerPosition = this.playerCarReference.transform.position;
            var carsAhead = new HashSet<GameObject>();

            foreach (var trafficCar in TrafficMaster.instance.trafficCarsPool)
            {
                if (!trafficCar.activeSelf)
                {
                    continue;
                }

                // A car at exactly the player's z is not ahead; it falls through to the passed
                // check.
                if (trafficCar.transform.position.z > playerPosition.z)
                {
                    carsAhead.Add(trafficCar);
                    continue;
                }

                // Only a car that was ahead last frame counts. A car counts once per crossing, not
                // on every frame it stays behind.
                if (!this._carsAhead.Contains(trafficCar))
                {
                    continue;
                }

                var trafficBox = trafficCar.GetComponent<BoxCollider>();
                // The gap runs from the side of one box to the side of the other. Example: centres
                // 3.5 apart with widths 2 and 2.2 give 3.5 - 2.1 = 1.4, which is under 2, so the
                // overtake counts.
                var gap = Mathf.Abs(trafficCar.transform.position.x - playerPosition.x) -
                          (this._playerBox.size.x + trafficBox.size.x) / 2;

                if (gap < this.closeOvertakeGap)
                {
                    this.CloseOvertakes++;
                }
            }

            this._carsAhead = carsAhead;
        }

        private void checkCrash()
        {
            foreach (var trafficCar in TrafficMaster.instance.trafficCarsPool)
            {
                if (!trafficCar.activeSelf)
                {
                    continue;
                }

                var trafficBox = trafficCar.GetComponent<BoxCollider>();

                // A traffic car whose BoxCollider is disabled can never end the race.
                if (trafficBox.enabled && this.isOverlapping(this._playerBox, trafficBox))
                {
                    this.endRace();
                    // The first overlap ends the race, and the remaining cars are not checked.
                    return;
                }
            }
        }

        #endregion

        #region PrivateMethods

        /// <summary>
        /// Axis-aligned boxes from each object's position, the collider's center and size.
        /// </summary>
        private bool isOverlapping(BoxCollider first, BoxCollider second)
        {
            var offset = (second.transform.position + second.center) - (first.transform.position + first.center);

            // The comparisons are strict, so boxes whose faces only touch do not overlap. Example:
            // widths 2 and 2 with centres exactly 2 apart give no crash.
            return Mathf.Abs(offset.x) < (first.size.x + second.size.x) / 2 &&
                   Mathf.Abs(offset.y) < (first.size.y + second.size.y) / 2 &&
                   Mathf.Abs(offset.z) < (first.size.z + second.size.z) / 2;
        }

        /// <summary>
        /// Keeps the best score of the mode, pays the earned cash and saves the containers.
        /// </summary>
        private void endRace()
        {
            this.IsGameOn = false;

            var gameType = GameDataContainer.instance.gameType;
            // The PlayerPrefs best is kept under a separate key for each mode.
            var highScoreKey = gameType == GameDataContainer.GAME_TYPE.ONE_WAY ? "highscoreoneway" : "highscoretwoway";

            // GetFloat returns 0 when the key is missing, so the first race with a positive score
            // is stored.
            if (this.TotalScore > PlayerPrefs.GetFloat(highScoreKey, 0f))
            {
                PlayerPrefs.SetFloat(highScoreKey, this.TotalScore);
                PlayerPrefs.Save();
            }

            // The profile best is compared on its own, so it and the PlayerPrefs best are updated
            // independently.
            if (this.TotalScore > ProfileDataContainer.instance.getHighestScore(gameType))
            {
                ProfileDataContainer.instance.setHighestScore(gameType, this.TotalScore);
            }

            var modeMultiplyer = gameType == GameDataContainer.GAME_TYPE.ONE_WAY
                                     ? GameConstants.OneWayMultiplyerF
                                     : GameConstants.TwoWayMultiplyerF;
            var carMultiplyer = GameConstants.GetCarMultiplyer(CarsResourcesContainer.instance.vehicleCreator.carIndex);
            // The truncation comes last. Example: if the score were 500 and the multipliers 1.5
            // and 2, the cash would be 1500.
            var cashEarned = (int)(this.TotalScore * modeMultiplyer * carMultiplyer);

            ProfileDataContainer.instance.addCash(cashEarned);

            // Saving here writes the results at once instead of waiting for a pause or quit.
            CarsResourcesContainer.instance.saveContainer();
            ProfileDataContainer.instance.saveContainer();

            Debug.Log("Race over: score " + this.TotalScore + ", distance " + this.DistanceTraveled.ToString("0.00") +
                      " km, close overtakes " + this.CloseOvertakes + ", cash earned " + cashEarned);
        }

        #endregion

        #region Messaging

        private void receivePlayerReference(object val)
        {
            // The cast throws if the event carries anything other than a BasePlayerCar.
            this.playerCarReference = (BasePlayerCar)val;
            this._playerBox = this.playerCarReference.GetComponent<BoxCollider>();
            // Starting from the car's current z keeps its spawn position out of the distance.
            this._lastPlayerZ = this.playerCarReference.transform.position.z;
        }

        public void subscribe()
        {
            BasePlayerCar.onPlayerRef += this.receivePlayerReference;
        }

        public void unsubscribe()
        {
            BasePlayerCar.onPlayerRef -= this.receivePlayerReference;
        }

        #endregion

        #region ISingleton

        /// <summary>
        /// The first instance becomes the singleton; a later copy destroys its GameObject.
        /// </summary>
        public void singleton()
        {
            if (instance != null)
            {
                // DestroyImmediate removes the duplicate before the rest of its Awake or any of
                // its Start can run.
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
