using Assets.Source.DataControl.SettingsData;
using Assets.Source.InputControl.Base;
using UnityEngine;

namespace Assets.Source.InputControl.InputTypes
{
    /// <summary>
    /// Defines the accelerometer input class that inherits the basic input class.
    /// </summary>
    public class InputAccelerometer : BaseInput
    {
        /// <summary>
        /// Defines an input value for the steer.
        /// </summary>
        private float inputSteer;

        /// <summary>
        /// Defines the right steer drive value.
        /// </summary>
        private float inputRightDrive;

        /// <summary>
        /// Defines the left steer drive value.
        /// </summary>
        private float inputLeftDrive;

        /// <summary>
        /// Defines the positive multiplier for the drive.
        /// </summary>
        private float posSensDrive;

        /// <summary>
        /// Defines the negative multiplier for the drive.
        /// </summary>
        private float negSensDrive;

        /// <summary>
        /// Defines whether the drive is positive or not.
        /// </summary>
        private bool isPositiveDrive;

        /// <summary>
        /// Defines whether the drive is negative or not.
        /// </summary>
        private bool isNegativeDrive;

        /// <summary>
        /// Defines the smoothed steer value.
        /// </summary>
        private float smoothedSteer;

        /// <summary>
        /// Defines the velocity steer.
        /// </summary>
        private float smoothSteerVel;

        /// <summary>
        /// Defines the catch up delay.
        /// </summary>
        private float catchUpDelay;

        /// <summary>
        /// Updates the input.
        /// </summary>
        public override void updateInput()
        {
            // The horn follows the click pulse, so it sounds once per tap rather than while the
            // button is held.
            isUsingHorn = InputMaster.instance.hornButton.getButtonDown();
            steerInput = getSteerInput();
            // The gas and brake ramps below use the raw pressed state, not UIButton's own smoothed
            // InputValue.
            isPositiveDrive = InputMaster.instance.gasButton.buttonPressed;
            isNegativeDrive = InputMaster.instance.brakeButton.buttonPressed;
            posSensDrive = InputMaster.instance.gasButton.inputSensitivity;
            negSensDrive = InputMaster.instance.brakeButton.inputSensitivity;
            driveInput = getDriveInput(isPositiveDrive, isNegativeDrive, posSensDrive, negSensDrive);
        }

        /// <summary>
        /// Retrieves the input.
        /// </summary>
        /// <returns>The input.</returns>
        public override Controls getInput()
        {
            return new Controls(driveInput, steerInput, isUsingHorn);
        }

        /// <summary>
        /// Retrieves the steer input.
        /// </summary>
        /// <returns>The steer input.</returns>
        private float getSteerInput()
        {
            catchUpDelay = SettingsDataContainer.instance.tiltDelay;
            // acceleration.x is the sideways tilt in units of gravity, about -1 to 1 when held
            // upright. It is scaled by the same sensitivity as the buttons.
            inputSteer = Input.acceleration.x * SettingsDataContainer.instance.buttonsSensitivity;
            // With a smooth time of tiltDelay seconds, smoothSteerVel must keep its value between
            // frames, which is why it is a field.
            smoothedSteer = Mathf.SmoothDamp(smoothedSteer, inputSteer, ref smoothSteerVel, catchUpDelay);
            return smoothedSteer;
        }

        /// <summary>
        /// Retrieves the drive input.
        /// </summary>
        /// <param name="positive">Whether the positive drive direction has been chosen or not.</param>
        /// <param name="negative">Whether the negative drive direction has been chosen or not.</param>
        /// <param name="posSens">The postive drive multiplier.</param>
        /// <param name="negSens">The negative drive multiplier.</param>
        /// <returns>The drive input.</returns>
        private float getDriveInput(bool positive, bool negative, float posSens, float negSens)
        {
            // Gas ramps the positive part toward 1 while held and back toward 0 when released, at
            // posSens per second.
            if (positive)
            {
                inputRightDrive += Time.deltaTime * posSens;
            }
            else
            {
                inputRightDrive -= Time.deltaTime * posSens;
            }
            inputRightDrive = Mathf.Clamp01(inputRightDrive);

            // Brake is kept separate and ramps toward -1, so gas and brake each keep their own
            // ramp.
            if (negative)
            {
                inputLeftDrive -= Time.deltaTime * negSens;
            }
            else
            {
                inputLeftDrive += Time.deltaTime * negSens;
            }
            inputLeftDrive = Mathf.Clamp(inputLeftDrive, -1f, 0f);

            // The sum lies in -1..1. With sensitivity 1.5 and gas held for 0.4 s, the result is
            // 0.6. With both held long enough, it settles at 0.
            return inputRightDrive + inputLeftDrive;
        }
    }
}
