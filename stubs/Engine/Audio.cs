// Stand-in for the Unity engine: AudioClip and AudioSource (no sound device; playback keeps time and is reported).
namespace UnityEngine
{
    /// <summary>
    /// A sound: only its name and length.
    /// </summary>
    public class AudioClip : Object
    {
        private int samples;
        private int frequency;

        public float length { get { return frequency > 0 ? samples / (float)frequency : 0f; } }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { m_name = name, samples = lengthSamples, frequency = frequency };
        }
    }

    /// <summary>
    /// Plays a clip silently: time runs with the frames (1/30 s each, like real audio it ignores
    /// timeScale) and playback stops at the clip's end.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool playOnAwake { get; set; } = true;

        [System.NonSerialized] private bool playing;
        [System.NonSerialized] private float position;

        public bool isPlaying { get { return playing; } }
        public float time { get { return position; } }

        public void Play()
        {
            position = 0f;
            playing = clip != null;
            if (playing) Debug.Log("Music: " + clip.name + " at volume " + volume);
        }

        public void Pause()
        {
            playing = false;
        }

        public void Stop()
        {
            playing = false;
            position = 0f;
        }

        /// <summary>
        /// A one-shot plays over the source's clip; with no sound device it is only reported.
        /// </summary>
        public void PlayOneShot(AudioClip clip)
        {
            Debug.Log("Sound: " + clip.name + " at volume " + volume);
        }

        internal override void enable()
        {
            if (playOnAwake && clip != null) Play();
        }

        internal override void disable()
        {
            Stop();
        }

        internal void advance(float seconds)
        {
            if (!playing) return;
            position += seconds;
            if (position >= clip.length) Stop();
        }
    }
}
