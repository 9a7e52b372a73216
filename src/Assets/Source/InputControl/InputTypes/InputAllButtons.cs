using Assets.Source.InputControl.Base;
using UnityEngine;

namespace Assets.Source.InputControl.InputTypes
{
    /// <summary>
    /// Defines the input all buttons class that inherits from the basic input class.
    /// </summary>
    public class InputAllButtons : BaseInput
    {
        /// <summary>
        /// Defines an input steer value for the right direction.
        /// </summary>
        private float inputRightSteer;

        /// <summary>
        /// Defines an input steer value for the left direction.
        /// </summary>
        private float inputLeftSteer;

        /// <summary>
        /// Defines a multiplier for the positive steer.
        /// </summary>
        private float posSensSteer;

        /// <summary>
        /// Defines a multiplier for the negative steer.
        /// </summary>
        private float negSensSteer;

        /// <summary>
        /// Defines whether the steer is positive or not.
        /// </summary>
        private bool isPositiveSteer;

        /// <summary>
        /// Defines whether the steer is negative or not.
        /// </summary>
        private bool isNegativeSteer;

        /// <summary>
        /// Defines the right input drive value.
        /// </summary>
        private float inputRightDrive;

        /// <summary>
        /// Defines the left input drive value.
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
        /// Defines whether the drive direction is positive or not.
        /// </summary>
        private bool isPositiveDrive;

        /// <summary>
        /// Defines whether the drive direction is negative or not.
        /// </summary>
        private bool isNegativeDrive;

        /// <summary>
        /// Updates the input.
        /// </summary>
        public override void updateInput()
        {
            // The horn follows the click pulse, so it sounds once per tap.
            isUsingHorn = InputMaster.instance.hornButton.getButtonDown();
            // Both steer buttons must exist here. In buttons mode, InputMaster assigns them from
            // the instantiated container.
            isPositiveSteer = InputMaster.instance.steerRightButton.buttonPressed;
            isNegativeSteer = InputMaster.instance.steerLeftButton.buttonPressed;
            // Sensitivities are read every frame from the buttons. Each button sets its value from
            // settings in its own Start.
            posSensSteer = InputMaster.instance.steerRightButton.inputSensitivity;
            negSensSteer = InputMaster.instance.steerLeftButton.inputSensitivity;
            steerInput = getSteerInput(isPositiveSteer, isNegativeSteer, posSensSteer, negSensSteer);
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
        /// <param name="positive">Whether the postive steer direction has been chosen or not.</param>
        /// <param name="negative">Whether the negative steer direction has been chosen or not.</param>
        /// <param name="posSens">The postive steer multiplier.</param>
        /// <param name="negSens">The negative steer multiplier.</param>
        private float getSteerInput(bool positive, bool negative, float posSens, float negSens)
        {
            // Right steer ramps up to 1 while held and back down to 0 when released, at posSens
            // per second.
            if (positive)
            {
                inputRightSteer += Time.deltaTime * posSens;
            }
            else
            {
                inputRightSteer -= Time.deltaTime * posSens;
            }
            inputRightSteer = Mathf.Clamp01(inputRightSteer);

            // Left steer ramps down to -1 while held and back up to 0 when released, at negSens
            // per second.
            if (negative)
            {
                inputLeftSteer -= Time.deltaTime * negSens;
            }
            else
            {
                inputLeftSteer += Time.deltaTime * negSens;
            }
            inputLeftSteer = Mathf.Clamp(inputLeftSteer, -1f, 0f);

            // The sum lies in -1..1. If both are held, each side ramps to its limit and they
            // cancel to 0. At sensitivity 2, a 0.25 s press on the right gives 0.5.
            return inputRightSteer + inputLeftSteer;
        }

        /// <summary>
        /// Retrieves the drive input.
        /// </summary>
        /// <returns>The drive input.</returns>
        /// <param name="positive">Whether the postive drive direction has been chosen or not.</param>
        /// <param name="negative">Whether the negative drive direction has been chosen or not.</param>
        /// <param name="posSens">The postive drive multiplier.</param>
        /// <param name="negSens">The negative drive multiplier.</param>
        private float getDriveInput(bool positive, bool negative, float posSens, float negSens)
        {
            // Gas ramps the positive part toward 1, and it falls back toward 0 at the same rate
            // when released.
            if (positive)
            {
                inputRightDrive += Time.deltaTime * posSens;
            }
            else
            {
                inputRightDrive -= Time.deltaTime * posSens;
            }
            inputRightDrive = Mathf.Clamp01(inputRightDrive);

            // Brake ramps the negative part toward -1, independently of gas.
            if (negative)
            {
                inputLeftDrive -= Time.deltaTime * negSens;
            }
            else
            {
                inputLeftDrive += Time.deltaTime * negSens;
            }
            inputLeftDrive = Mathf.Clamp(inputLeftDrive, -1f, 0f);

            // Gas plus brake gives -1..1. For example, gas fully ramped (1) with brake at -0.3
            // gives 0.7.
            return inputRightDrive + inputLeftDrive;
        }
    }
}
