// Stand-in for the Unity engine (not Unity itself): audio as data. There is no sound device: an
// AudioSource records what it was asked to play.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum FFTWindow { Rectangular, Triangle, Hamming, Hanning, Blackman, BlackmanHarris }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Behaviour
    {
        internal readonly List<AudioClip> played = new List<AudioClip>();

        public AudioClip clip { get; set; }

        public void Play()
        {
            if (clip != null) played.Add(clip);
        }

        /// <summary>
        /// This Stop does nothing, unlike Unity, where it halts the source's playback.
        /// </summary>
        public void Stop() { }

        public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1f);

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null) { Debug.LogWarning("PlayOneShot was called with a null AudioClip."); return; }
            played.Add(clip);
        }

        /// <summary>
        /// Unity fills the array with the spectrum of the audio playing; this stub only zeroes it.
        /// </summary>
        public void GetSpectrumData(float[] samples, int channel, FFTWindow window) => Array.Clear(samples, 0, samples.Length);
    }
}

namespace UnityEngine.Audio
{
    /// <summary>A mixer's exposed float parameters.</summary>
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> exposed = new Dictionary<string, float>();

        /// <summary>Exposes a parameter, as the mixer asset would.</summary>
        public AudioMixer(params string[] exposedParameters)
        {
            foreach (var p in exposedParameters) exposed[p] = 0f;
        }

        public bool SetFloat(string name, float value)
        {
            if (!exposed.ContainsKey(name)) return false;
            exposed[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => exposed.TryGetValue(name, out value);

    }

    public class AudioMixerGroup : Object
    {
        public AudioMixerGroup(AudioMixer audioMixer) { this.audioMixer = audioMixer; }
        public AudioMixer audioMixer { get; }
    }
}
