/*
 * Reads and writes a volume parameter on the mixer that owns the held AudioMixerGroup, copying it
 * into or out of FloatVariable assets.
 */
using UnityEngine.Audio;
using UnityEngine;

namespace LANREVAN.ModularSetup
{
	[CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Variable/AudioMixerGroup")]
    public class AudioMixerGroupVariable : Variable<AudioMixerGroup, AudioMixerGroupVariable>
    {
        [SerializeField]
		private StringReference audioMixerName;
		
		public void GetVolume(FloatVariable target)
		{
            DebugMessage.Log(debug, this, "Get Volume in " + target);
            float volume = 0;
            // Reads the same exposed parameter SetVolume writes, the lowercased mixer name plus Volume.
            value.audioMixer.GetFloat(audioMixerName.value.ToLower() + "Volume", out volume);
            target.value = volume;
		}

		public void SetVolume(FloatVariable target)
		{
            SetVolume(target.value);
		}

		public void SetVolume(float target)
		{
            DebugMessage.Log(debug, this, "Set Volume to " + target);
            // The parameter name is built from audioMixerName, so a name of Music addresses
            // musicVolume; it only takes effect when that name matches a parameter exposed on the
            // mixer.
            value.audioMixer.SetFloat(audioMixerName.value.ToLower() + "Volume", target);
		}

	}
}
