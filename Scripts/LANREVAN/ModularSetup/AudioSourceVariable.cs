/*
 * Drives the AudioSource held in this asset: one-shot or replacing playback, play and stop, a
 * single spectrum reading, and back-to-back playback of a runtime set of clips. That last one runs
 * as a coroutine on coroutineRunner, and a new PlayAudioClips call first stops the running one
 * through the saved coroutine handle and flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Variable/AudioSource", order = -100)]

	public class AudioSourceVariable : Variable<AudioSource, AudioSourceVariable>
    {   
		public void PlayOneShot(AudioClip target)
		{
            DebugMessage.Log(debug, this, "PlayOneShot " + target);

            try
            {
                value.PlayOneShot(target);
            }
            catch(System.NullReferenceException e) 
			{
				// The catch tells the two causes apart by checking the clip; when the clip is set,
				// the missing AudioSource is blamed.
				if(target == null)
				{
                    DebugMessage.LogError(true, this, "No target assigned. " + e);
				} else
				{
                    DebugMessage.LogError(true, this, "No audiosource assigned. " + e);
                }
            }
        }

        public void PlayClip(AudioClipVariable target)
        {
            PlayClip(target.value);
        }


        public void PlayClip(AudioClip target)
        {
			try
			{
                // Any failure is logged as a warning, debug on or off.
                value.clip = target;
                // Play restarts the source with the new clip, cutting off whatever it was playing,
                // while PlayOneShot layers clips over each other.
                value.Play();
            } catch
			{
                DebugMessage.LogWarning(true, this, "Can't play audioclip");
            }

        }

        public void SetClip(AudioClip target)
        {
            DebugMessage.Log(debug, this, "Set Clip to " + target);
            value.clip = target;
        }

		public void Play()
		{
            DebugMessage.Log(debug, this, "Play");
            value.Play();
        }

		public void Stop()
		{
            DebugMessage.Log(debug, this, "Stop");
            value.Stop();
        }

		public void GetSpectrumData(FloatVariable target)
		{
            DebugMessage.Log(debug, this, "Get Spectrum data in " + target);
            // The static 512-bin buffer is shared by every instance and refilled on each call from
            // channel 0; only bin 1 goes to target.
            value.GetSpectrumData(spectrum, 0, FFTWindow.Rectangular);
            target.value = spectrum[1];
        }

        private static readonly float[] spectrum = new float[512];

        /// <summary>
        /// True while a sequence runs; a run stopped early leaves it true, and the next run sets it
        /// again anyway.
        /// </summary>
        bool playingRuntimeSetAudioClips;
        Coroutine playAudioClipsCoroutine;
        public void PlayAudioClips(AudioClipRuntimeSet targets)
        {
            if(value == null)
            {
                DebugMessage.LogError(true, this, "No target assigned");
                return;
            }

            // A disabled source returns here with only a debug log, leaving any running sequence
            // untouched.
            if(value.isActiveAndEnabled == false)
            {
                DebugMessage.Log(debug, this, "Can't Play Audio Clips from " + targets + ". The audiosource is disabled");
                return;
            }

            DebugMessage.Log(debug, this, "Play Audio Clips from " + targets);

			try
			{
				if (playingRuntimeSetAudioClips)
				{
                    DebugMessage.Log(debug, this, "Allready playing audioclips, stopping old and starting the new");
                    coroutineRunner.StopCoroutine(playAudioClipsCoroutine);
                }
            }catch
			{
				//Keep going regardless of any errors
			}

            playAudioClipsCoroutine = coroutineRunner.StartCoroutine(PlayAudioClipsRoutine(targets.GetItems()));
        }

        IEnumerator PlayAudioClipsRoutine(List<AudioClip> clips)
        {
            DebugMessage.Log(debug, this, "PlayAudioClipsRoutine");
            playingRuntimeSetAudioClips = true;

            foreach (AudioClip clip in clips)
            {
				if (clip == null)
				{
                    DebugMessage.LogError(true, this, "Missing Clip");
					continue;
				}
                value.PlayOneShot(clip);
                // Waiting the clip's length before the next PlayOneShot makes the clips play back
                // to back; WaitForSeconds uses scaled time, and a missing clip is skipped with no
                // wait.
                yield return new WaitForSeconds(clip.length);
            }

            playingRuntimeSetAudioClips = false;
        }
    }

}
