using Assets.Source.Containers;
using Assets.Source.DataControl.VehiclesData;
using Assets.Source.Game.Race;
using Assets.Source.InputControl.Base;
using Assets.Source.Vehicles.Components;
using UnityEngine;

namespace Assets.Source.Vehicles.Base
{
    /// <summary>
    /// The argument is the player car itself; listeners cast it back to BasePlayerCar.
    /// </summary>
    public delegate void onPlayer(object player);

    /// <summary>
    /// The player's car. It dresses itself from the garage's choice, then, while the race is on,
    /// drives along +z as the controls and its three stats say, kept on the road across x.
    /// Speeds are in metres per second; the dashboard shows them in its own units.
    /// </summary>
    public class BasePlayerCar : MonoBehaviour
    {
        #region Static event vars

        /// <summary>
        /// Raised once in Start with this car, for the race's masters.
        /// </summary>
        public static event onPlayer onPlayerRef;

        #endregion Static event vars

        #region Inspector vars

        [Header("Dashboard")]
        public CarDashboard carDashboard = new CarDashboard();
        /// <summary>Metres per second to dashboard units (3.6 for km/h, times 6.5).</summary>
        public float dashboardSpeedFactor = 23.4f;
        /// <summary>Each gear covers this many metres per second.</summary>
        public float gearSpeedBand = 8f;
        public int gearsCount = 6;

        /// <summary>
        /// Top speed: baseTopSpeed plus topSpeedPerPoint for each point of the speed stat.
        /// </summary>
        [Header("Speed")]
        public float baseTopSpeed = 25f;
        public float topSpeedPerPoint = 0.5f;
        /// <summary>Speed gained per second at full gas.</summary>
        public float acceleration = 8f;
        /// <summary>Speed lost per second with neither gas nor brake.</summary>
        public float coastDeceleration = 2f;

        /// <summary>
        /// Speed lost per second at full brake: baseBraking plus brakingPerPoint for each point of
        /// the braking stat.
        /// </summary>
        [Header("Braking")]
        public float baseBraking = 10f;
        public float brakingPerPoint = 0.2f;

        /// <summary>
        /// Metres per second across the road at full steer: baseSteering plus steeringPerPoint for
        /// each point of the handling stat.
        /// </summary>
        [Header("Handling")]
        public float baseSteering = 4f;
        public float steeringPerPoint = 0.08f;

        /// <summary>The car's centre stays within this distance of the middle of the road.</summary>
        [Header("Road")]
        public float roadHalfWidth = 6f;

        /// <summary>The four points the chosen wheels are mounted on.</summary>
        public WheelsAnchors wheelsAnchors;

        #endregion Inspector vars

        #region Private vars

        private float _speed;
        private float _topSpeed;
        private float _brakingRate;
        private float _steeringRate;

        #endregion Private vars

        /// <summary>
        /// Gear 1 from standing, one more for each gearSpeedBand, up to gearsCount.
        /// </summary>
        public int CurrentRealGear
        {
            get
            {
                return Mathf.Min(1 + (int)(_speed / gearSpeedBand), gearsCount);
            }
        }

        #region Unity methods

        public void Start()
        {
            dressCar();

            if (onPlayerRef != null)
            {
                onPlayerRef(this);
            }
        }

        public void Update()
        {
            if (!RaceMaster.instance.IsGameOn)
                return;

            Controls control = InputMaster.instance.control;

            updateSpeed(control.driveInput);
            updateSteering(control.steerInput);
            moveForward();

            carDashboard.actualRealSpeed = _speed * dashboardSpeedFactor;
        }

        #endregion Unity methods

        #region Instance methods

        /// <summary>
        /// Takes the name, paint, wheels and stats the garage handed over in the vehicle creator.
        /// </summary>
        private void dressCar()
        {
            VehicleCreatorModule creator = CarsResourcesContainer.instance.vehicleCreator;

            gameObject.name = creator.carName;
            GetComponent<MeshRenderer>().material.color =
                new Color(creator.paint.red, creator.paint.green, creator.paint.blue, creator.paint.alpha);

            GameObject wheelPrefab = CarsResourcesContainer.instance.wheelsDataSlots[creator.wheelsIndex].wheelObject.garageWheelPrefab;
            mountWheel(wheelPrefab, wheelsAnchors.frontLeft);
            mountWheel(wheelPrefab, wheelsAnchors.frontRight);
            mountWheel(wheelPrefab, wheelsAnchors.rearLeft);
            mountWheel(wheelPrefab, wheelsAnchors.rearRight);

            _topSpeed = baseTopSpeed + creator.speed * topSpeedPerPoint;
            _brakingRate = baseBraking + creator.braking * brakingPerPoint;
            _steeringRate = baseSteering + creator.handling * steeringPerPoint;
        }

        private void mountWheel(GameObject wheelPrefab, Transform point)
        {
            GameObject wheel = Instantiate(wheelPrefab, point.position, point.rotation);
            wheel.transform.SetParent(point, true);
        }

        /// <summary>
        /// Gas speeds up toward the top speed, brake slows down, neither lets the car coast down.
        /// </summary>
        private void updateSpeed(float driveInput)
        {
            if (driveInput > 0)
            {
                _speed = Mathf.MoveTowards(_speed, _topSpeed, driveInput * acceleration * Time.deltaTime);
            }
            else if (driveInput < 0)
            {
                _speed = Mathf.MoveTowards(_speed, 0f, -driveInput * _brakingRate * Time.deltaTime);
            }
            else
            {
                _speed = Mathf.MoveTowards(_speed, 0f, coastDeceleration * Time.deltaTime);
            }
        }

        /// <summary>
        /// Steers across the road only while the car moves.
        /// </summary>
        private void updateSteering(float steerInput)
        {
            if (_speed <= 0)
                return;

            Vector3 position = transform.position;
            position.x = Mathf.Clamp(position.x + steerInput * _steeringRate * Time.deltaTime, -roadHalfWidth, roadHalfWidth);
            transform.position = position;
        }

        /// <summary>
        /// Moves along the road, and the spawn points and triggers with it, so they keep their
        /// distance to the car.
        /// </summary>
        private void moveForward()
        {
            Vector3 step = Vector3.forward * (_speed * Time.deltaTime);

            transform.position += step;
            ContainerMaster.instance.spawnPointsContainer.position += step;
            ContainerMaster.instance.triggersContainer.position += step;
        }

        #endregion Instance methods
    }
}
