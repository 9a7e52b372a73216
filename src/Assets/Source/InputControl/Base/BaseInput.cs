namespace Assets.Source.InputControl.Base
{
    /// <summary>
    /// Defines the controls struct containing the input of the vehicle.
    /// </summary>
    public struct Controls
    {
        /// <summary>
        /// Defines the drive input.
        /// </summary>
        public float driveInput;

        /// <summary>
        /// Defines the steer input.
        /// </summary>
        public float steerInput;

        /// <summary>
        /// Defines whether the horn is being used or not.
        /// </summary>
        public bool isUsingHorn;

        /// <summary>
        /// Defines the constructor.
        /// </summary>
        /// <param name="driveInput">The drive input of the vehicle.</param>
        /// <param name="steerInput">The steer input of the vehicle.</param>
        /// <param name="isUsingHorn">Whether or not the horn is being used.</param>
        public Controls(float driveInput, float steerInput, bool isUsingHorn)
        {
            // Input classes keep driveInput and steerInput in -1..1, with positive meaning gas or
            // right and negative meaning brake or left. isUsingHorn follows the horn button's
            // short click pulse, not whether the button is held.
            this.driveInput = driveInput;
            this.steerInput = steerInput;
            this.isUsingHorn = isUsingHorn;
        }
    }

    /// <summary>
    /// Defines a class that contains the basic functionality for inputs.
    /// </summary>
    public abstract class BaseInput
    {
        /// <summary>
        /// Defines the input value of the vehicle drive.
        /// </summary>
        protected float driveInput;

        /// <summary>
        /// Defines the input value of the vehicle steer.
        /// </summary>
        protected float steerInput;

        /// <summary>
        /// Defines whether the horn is being used or not.
        /// </summary>
        protected bool isUsingHorn;

        /// <summary>
        /// Updates the input.
        /// </summary>
        public abstract void updateInput();

        /// <summary>
        /// Retrieves the input.
        /// </summary>
        /// <returns>The input.</returns>
        public abstract Controls getInput();
    }
}
