/*
 * Plays background music, picking random tracks from the menu or race clip set chosen by
 * playerType. Each frame, Update drives playback from the play flag, then mirrors volume, time and
 * length into inspector fields. The IsCurrentlyPlaying property is the hub: every change of its
 * value stops the source and loads a new random clip.
 */
using UnityEngine;
using Assets.Source.Utilities;
using Assets.Source.DataControl.AudioData;
using Assets.Source.DataControl.SettingsData;

namespace Assets.Source.Audio.Components
{
	[RequireComponent (typeof (AudioSource))]
	public class AudioPlayer : CustomMono {

		public enum PLAYER_TYPE{
			MENU_GARAGE,RACE
		}

		public PLAYER_TYPE playerType;

		[Header("Controls")]
		public bool play;
		[ShowOnly]
		public float playBackCurrentTime;
		[ShowOnly]
		public float playBackLength;

		private AudioSource audioSource;
		private AudioClip[] audioClips;
		private AudioClip currentAudioClip;

		private bool _isCurrentlyPlaying;

		private bool IsCurrentlyPlaying
		{
			get{
				return _isCurrentlyPlaying;
			}
			set{
				if(_isCurrentlyPlaying != value){
					_isCurrentlyPlaying = value;
					shuffleTrack();
				}
			}
		}
			
		public void Awake(){
			initializeCustomMono();
		}

		public void Start(){
			initializePlayer ();
			// This first pick is replaced as soon as playback starts, because setting
			// IsCurrentlyPlaying to true shuffles again.
			currentAudioClip = getRandomClip(audioClips);
			audioSource.clip = currentAudioClip;
		}

		public void Update(){
			playTrack();
			controlPlayBack();
		}

		public void controlPlayBack(){
			if (audioSource != null) {
				
				//Set volume as per changed user preferences
				audioSource.volume = SettingsDataContainer.instance.musicVolume;

				playBackCurrentTime = IsCurrentlyPlaying ? audioSource.time : 0f;

				if(audioSource.clip != null){
					playBackLength = IsCurrentlyPlaying ? audioSource.clip.length : 0f;
				}
			}
		}

		public AudioClip getRandomClip(AudioClip[] audioClips){
			// Random.Range with ints excludes the upper bound, so the index runs from 0 to Length
			// - 1; an empty array has no valid index.
			return audioClips[Random.Range (0, audioClips.Length)];
		}

		private void initializePlayer(){
			audioSource = GetComponent<AudioSource> ();

			if (audioSource == null) {
				Debug.LogError ("Audio Source component on the game object is null");
			}

			//Set volume as per user pref
			audioSource.volume = SettingsDataContainer.instance.musicVolume;

			if (AudioDataContainer.instance.menuMusicClips.Length == 0) {
				Debug.LogError ("Menu music array is null");
			}

			if (AudioDataContainer.instance.raceMusicClips.Length == 0) {
				Debug.LogError ("Race music array is null");
			}

			if (playerType == PLAYER_TYPE.MENU_GARAGE) {
				audioClips = AudioDataContainer.instance.menuMusicClips;
			}

			if (playerType == PLAYER_TYPE.RACE) {
				audioClips = AudioDataContainer.instance.raceMusicClips;
			}

			audioSource.playOnAwake = play;
		}

		private void playTrack(){
			if(audioSource != null){
				if (play){
					if(!IsCurrentlyPlaying){
						IsCurrentlyPlaying = true;
						audioSource.Play();
					}

					// When a track ends, isPlaying turns false and the setter shuffles to a new
					// clip. The next frame sets the flag true again, shuffles once more and calls
					// Play, so tracks follow each other at random.
					IsCurrentlyPlaying = audioSource.isPlaying;
				} 

				else if (IsCurrentlyPlaying){
					IsCurrentlyPlaying = false;
					// shuffleTrack has already stopped the source, so switching play off ends the
					// track, and resuming starts a fresh random clip from its beginning.
					audioSource.Pause();
				}
			}
		}

		private void shuffleTrack(){
			audioSource.Stop();

			currentAudioClip = getRandomClip(audioClips);

			audioSource.clip = currentAudioClip;
		}
	}
}
