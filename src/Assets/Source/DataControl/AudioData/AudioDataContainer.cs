/*
 * Holds the music and sound clips assigned in the Inspector as a data container, and exposes
 * itself through a static instance once initializeContainer has run.
 */
using Assets.Source.DataControl.Base;
using UnityEngine;

namespace Assets.Source.DataControl.AudioData
{
    public class AudioDataContainer : BaseDataContainer
    {
        #region Inspector Fields
        [Header("Music")]
        public AudioClip[] menuMusicClips;
        public AudioClip[] raceMusicClips;

        [Header("Sounds")]
        public AudioClip purchaseSound;
        public AudioClip buttonClickSound;
        public AudioClip upgradeClickSound;
        public AudioClip engineSound;
        public AudioClip[] crashSounds;
        public AudioClip hitSound;
        public AudioClip gearShiftSound;
        public AudioClip skidSound;
        #endregion

        public static AudioDataContainer instance;

        public AudioClip getCrashSound()
        {
            // With int arguments Random.Range excludes the upper bound, so three clips give an
            // index of 0, 1 or 2. An empty array makes the read below throw.
            int randomIdx = UnityEngine.Random.Range(0, crashSounds.Length);
            return crashSounds[randomIdx];
        }

        public override void initializeContainer()
        {
            // instance stays null until this is called.
            instance = this;
        }
    }
}
