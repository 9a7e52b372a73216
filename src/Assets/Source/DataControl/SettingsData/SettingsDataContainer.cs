using Assets.Source.DataControl.Base;
using Assets.Source.InputControl.Components;
using UnityEngine;

namespace Assets.Source.DataControl.SettingsData
{
    /// <summary>
    /// Asset holding the player's settings and the two control prefabs; the static instance is
    /// set only when initializeContainer runs.
    /// </summary>
    public class SettingsDataContainer : BaseDataContainer
    {
        /// <summary>TOUCHPAD has no controls: the input master builds none for it.</summary>
        public enum INPUT_TYPE { TILT, BUTTONS, TOUCHPAD }

        /// <summary>Declared in rising order: switchQuality steps through them with ++.</summary>
        public enum QUALITY_LEVEL { LOW, MID, HIGH }

        #region Inspector Fields
        public static SettingsDataContainer instance;

        [Header("Controls")]
        public INPUT_TYPE inputType;
        /// <summary>Seconds the tilt steering takes to catch up with the device.</summary>
        public float tiltDelay;
        /// <summary>How fast the control buttons ramp, and the tilt's steering factor.</summary>
        public float buttonsSensitivity;
        public AccelerometerControls accelerometerControls;
        public ButtonsControls buttonsControls;

        [Header("Graphics")]
        public QUALITY_LEVEL QualityLevel;

        [Header("Audio")]
        public float musicVolume;
        public float soundEffectsVolume;
        #endregion

        public override void initializeContainer()
        {
            instance = this;
        }
    }
}
