/*
 * Plays short interface sound effects (click, purchase, upgrade) through one AudioSource and
 * exposes itself through a static instance. Awake publishes the instance, and Start pulls the
 * clips from AudioDataContainer and the volume from SettingsDataContainer. Calls made through the
 * instance before Start has run find no clip assigned.
 */
using Assets.Source.DataControl.AudioData;
using Assets.Source.DataControl.SettingsData;
using Assets.Source.Utilities;
using UnityEngine;

namespace Assets.Source.Audio.Components
{
	[RequireComponent(typeof(AudioSource))]
	public class AudioObject : CustomMono
	{
		public static AudioObject instance;

		private AudioClip clickSoundClip;
		private AudioClip purchaseSoundClip;
		private AudioClip upgradeSoundClip;

		public AudioSource source;

		public void Awake ()
		{
			// A later Awake on another AudioObject replaces this reference.
			instance = this;
			initializeCustomMono ();
		}

		public void Start ()
		{
			initializeAudioObject ();
		}

		/// <summary>
		/// Each play method assigns its clip, fires it with PlayOneShot, then reapplies the current
		/// sound-effects volume from settings.
		/// </summary>
		public void playPurchaseSound ()
		{
			source.clip = purchaseSoundClip;
			source.PlayOneShot(source.clip);
			source.volume = SettingsDataContainer.instance.soundEffectsVolume;
		}

		public void playUpgradeSound ()
		{
			source.clip = upgradeSoundClip;
			source.PlayOneShot(source.clip);
			source.volume = SettingsDataContainer.instance.soundEffectsVolume;
		}

		public void playClickSound()
		{
			source.clip = clickSoundClip;
			source.PlayOneShot(source.clip);
			source.volume = SettingsDataContainer.instance.soundEffectsVolume;
		}
		
		private void initializeAudioObject ()
		{
			source = cGameObject.GetComponent<AudioSource>();
			source.volume = SettingsDataContainer.instance.soundEffectsVolume;

			purchaseSoundClip = AudioDataContainer.instance.purchaseSound;
			clickSoundClip = AudioDataContainer.instance.buttonClickSound;
			upgradeSoundClip = AudioDataContainer.instance.upgradeClickSound;
		}
	}
}
