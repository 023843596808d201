// Stand-in for Unity's audio (AudioClip, AudioSource, UnityEngine.Audio.AudioMixer), written from
// the game's callers: nothing is heard; each part records what it is asked.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Stand-in: a sound asset of a length in seconds (0 when unknown).</summary>
    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    /// <summary>
    /// Stand-in: plays clips. isPlaying is true from Play until Stop or Pause, or until a clip of
    /// known length has run out on the engine clock when not looping.
    /// </summary>
    public class AudioSource : Behaviour
    {
        private bool playing;
        private float startTime;

        public AudioClip clip { get; set; }

        public float volume { get; set; } = 1f;

        public bool loop { get; set; }

        public bool mute { get; set; }

        public bool isPlaying
        {
            get
            {
                if (!playing) return false;
                if (!loop && clip != null && clip.length > 0f && Time.time - startTime >= clip.length) playing = false;
                return playing;
            }
        }

        public void Play()
        {
            playing = true;
            startTime = Time.time;
        }

        public void Stop() => playing = false;

        public void Pause() => playing = false;

        public void PlayOneShot(AudioClip clip) { }

        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }
}

namespace UnityEngine.Audio
{
    /// <summary>Stand-in: a mixer asset whose exposed parameters are held by name.</summary>
    public class AudioMixer : Object
    {
        private readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);

        public bool ClearFloat(string name) => values.Remove(name);
    }

    /// <summary>Stand-in: an output group of a mixer.</summary>
    public class AudioMixerGroup : Object
    {
        public AudioMixer audioMixer { get; set; }
    }
}
