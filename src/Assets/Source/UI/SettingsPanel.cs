using System.Collections.Generic;
using Assets.Source.DataControl.SettingsData;
using Assets.Source.UI.Base;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Source.UI
{
    /// <summary>
    /// Settings screen. Update re-reads the shared settings every frame, so the bars and labels
    /// follow changes made from anywhere, not only from these buttons.
    /// </summary>
    public class SettingsPanel : BasePanel
    {

        public Image musicLevelFillImage, soundLevelFillImage; //sets parent for sound bars
        public Text controlsButtonText; // Sets Text For Contorls Option
        public Text qualityButtonText; // Sets Text For QualityLevel Option

        private float currentMusicVolume, currentSoundFxVolume; //float level for Music and Sound based of soundIncrementValue

        public float soundIncrementValue = 0.1f;  //Value for the incrament jump for raising and lowering sounder and music

        private static Dictionary<string, int> fx;	// Dictionary for SoundFX levels

        /// <summary>
        /// The panel hides itself on start, so something else has to activate it to show it.
        /// </summary>
        public void Start()
        {
            if (this.gameObject.activeSelf){
                this.gameObject.SetActive(false);
            }
        }
        public void Update()			//Updates the values of the music and sound bars
        {
            // Button labels show the enum member names as they are, e.g. TOUCHPAD or HIGH.
            controlsButtonText.text = SettingsDataContainer.instance.inputType.ToString(); // sets Controls Text

            qualityButtonText.text = SettingsDataContainer.instance.QualityLevel.ToString(); // sets Controls Quality


            // GameConstants.GraphicQuality is the value the enum follows here. A string other than
            // LOW, MID or HIGH leaves the enum untouched. The label above is set before this sync,
            // so it can show the old level for one frame.
            if (SettingsDataContainer.instance.QualityLevel.ToString() != GameConstants.GraphicQuality) {        //If The QualityLevel Button does not match the constant
                switch(GameConstants.GraphicQuality){
                    case "LOW":
                        SettingsDataContainer.instance.QualityLevel = SettingsDataContainer.QUALITY_LEVEL.LOW;
                    break;
                    case "MID":
                        SettingsDataContainer.instance.QualityLevel = SettingsDataContainer.QUALITY_LEVEL.MID;
                    break;
                    case "HIGH":
                        SettingsDataContainer.instance.QualityLevel = SettingsDataContainer.QUALITY_LEVEL.HIGH;
                    break;
                }
            }


            // These cached values are what the Rise and Lower methods check, so their limits use
            // the volume read in the last Update.
            currentMusicVolume = SettingsDataContainer.instance.musicVolume;				//constantly update the values
            currentSoundFxVolume = SettingsDataContainer.instance.soundEffectsVolume;

            // Volume maps straight onto fillAmount (0 to 1), e.g. 0.3 fills 30% of the bar.
            if (soundLevelFillImage.fillAmount != currentSoundFxVolume) {			        //image adjust for soundFX levels				
                soundLevelFillImage.fillAmount = currentSoundFxVolume;
            }

        
            if (musicLevelFillImage.fillAmount != currentMusicVolume) {                     //image adjust for music levels        
                musicLevelFillImage.fillAmount = currentMusicVolume;
            }
        }

        /// <summary>
        /// Cycles LOW, MID, HIGH, then back to LOW. The ++ relies on the enum members being
        /// declared in that order with consecutive values.
        /// </summary>
        public void switchQuality() {                                                       //Switches Quality Levels based on Button Usage
            if (SettingsDataContainer.instance.QualityLevel != SettingsDataContainer.QUALITY_LEVEL.HIGH)
            {
                SettingsDataContainer.instance.QualityLevel++;
            }
            else { //if not
                SettingsDataContainer.instance.QualityLevel = SettingsDataContainer.QUALITY_LEVEL.LOW;
            }

            // The constant must be written too, or the sync in Update would switch the enum back
            // on the next frame.
            GameConstants.GraphicQuality = SettingsDataContainer.instance.QualityLevel.ToString();

            print("setting : " + SettingsDataContainer.instance.QualityLevel.ToString());
        }

        public void SoundFxRise()
        {																					//Raising Sound FX

            // Steps by soundIncrementValue while below 1. With the default 0.1, ten presses go
            // from 0 to about 1.
            if (currentSoundFxVolume < 1) {													//if value is less than 1
                SettingsDataContainer.instance.soundEffectsVolume += soundIncrementValue;	//up fx volume
                // The volume is saved under "soundEffectsVolume" on every press.
                PlayerPrefs.SetFloat("soundEffectsVolume", SettingsDataContainer.instance.soundEffectsVolume);//save volume, key is "soundEffectsVolume"
            }
        }



        public void SoundFxLower()
        {																						//Lowering Sound FX
            if (currentSoundFxVolume > 0) {														//if the level is greater than zero
                SettingsDataContainer.instance.soundEffectsVolume -= soundIncrementValue;		//lower fx volume
                PlayerPrefs.SetFloat("soundEffectsVolume", SettingsDataContainer.instance.soundEffectsVolume);//save volume, key is "soundEffectsVolume"
            }
        }



        public void MusicRise()
        {																						//Raising Music Volume
            if (currentMusicVolume < 1) {														//if value is below boundry
                SettingsDataContainer.instance.musicVolume += soundIncrementValue;				//increment volume for music by value fed
                // Saved under "musicVolume". The sound effects volume uses its own key.
                PlayerPrefs.SetFloat("musicVolume", SettingsDataContainer.instance.musicVolume);//save volume, key is "musicVolume"
            }
        }

      

        public void MusicLower()
        {																						//Lower Music Volume
            if (currentMusicVolume > 0) {														//if above 0
                SettingsDataContainer.instance.musicVolume -= soundIncrementValue;				//decrease volume from music by value fed
                PlayerPrefs.SetFloat("musicVolume", SettingsDataContainer.instance.musicVolume);//save volume, key is "musicVolume"
            }
        }

        /// <summary>
        /// Moves TOUCHPAD and TILT to BUTTONS, and BUTTONS to TILT.
        /// </summary>
        public void switchControl()                                                          //Switch Control Scheme
        {
            if (SettingsDataContainer.instance.inputType == SettingsDataContainer.INPUT_TYPE.TOUCHPAD || SettingsDataContainer.instance.inputType == SettingsDataContainer.INPUT_TYPE.TILT)
            {
                GAHelper.LogEvent("Controls - Buttons","Tap");
                // The saved string is the enum member name, written before the in-memory value
                // changes.
                PlayerPrefs.SetString("inputType", "BUTTONS");                                  //saves option, key is inputTYPE
                SettingsDataContainer.instance.inputType = SettingsDataContainer.INPUT_TYPE.BUTTONS;//sets input type to buttons
            }
            else if (SettingsDataContainer.instance.inputType == SettingsDataContainer.INPUT_TYPE.BUTTONS)
            {                                               //if not..         
                GAHelper.LogEvent("Controls - Tilt","Tap");
                PlayerPrefs.SetString("inputType", "TILT");                                     //saves option, key is inputType
                SettingsDataContainer.instance.inputType = SettingsDataContainer.INPUT_TYPE.TILT;  //sets input type to tilt
            }
        }



    }
}
