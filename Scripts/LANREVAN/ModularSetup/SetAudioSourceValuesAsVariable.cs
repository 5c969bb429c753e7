using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace LANREVAN.ModularSetup
{

    /// <summary>
    /// Plays clips on the assigned AudioSource. The BoolReference may point to a shared asset, so
    /// other objects can read whether a clip sequence is running.
    /// </summary>
    public class SetAudioSourceValuesAsVariable : SetTargetAsVariable<AudioSource>
    {
        [Header("Set Audio Source Values As Variable")]
        [SerializeField] private BoolReference playingRuntimeSetAudioClips;

        private Coroutine playAudioClipsCoroutine;//Used in PlayAudioClips

    #region Play Audio
        /// <summary>
        /// PlayOneShot does not stop sound already playing on the source, so clips can overlap.
        /// </summary>
        public void PlayOneShot(AudioClipVariable input)
        {
            DebugMessage.Log(debug, this, "Play One Shot on " + target + " with " + input.value);
            try
            {
                target.PlayOneShot(input.value);
            }
            catch
            {
                DebugMessage.LogError(true, this, "Cant play oneshot");
            }
        }

        /// <summary>
        /// Plays all clips in a runtimeset after eachother, once.
        /// This function cant update the clips during playback.
        /// </summary>
        /// <param name="targets"> Runtimeset of AudioClips</param>
        public void PlayAudioClips(AudioClipRuntimeSet targets)
        {
            DebugMessage.Log(debug, this, "Play Audio Clips from " + targets);
            if (playingRuntimeSetAudioClips.value && playAudioClipsCoroutine != null)
            {
                DebugMessage.Log(debug, this, "Allready playing audioclips, stopping old and starting the new");
                // A stopped routine never reaches the line that clears the flag, so it is cleared
                // here. The replacement routine sets it to true again.
                StopCoroutine(playAudioClipsCoroutine);
                playingRuntimeSetAudioClips.value = false;
            }
            // This check comes after the stop, so an old sequence ends even when the new one
            // cannot start.
            if (target == null) { DebugMessage.LogError(true, this, "No target assigned"); return; }
            playAudioClipsCoroutine = StartCoroutine(PlayAudioClipsRoutine(targets.GetItems()));
        }
        IEnumerator PlayAudioClipsRoutine(List<AudioClip> clips)
        {
            playingRuntimeSetAudioClips.value = true;
            foreach (AudioClip _clip in clips)
            {
                // A null clip is skipped without waiting, so the next clip follows at once.
                if (_clip == null)
                {
                    DebugMessage.LogError(true, this, "Missing Clip");
                }
                else
                {
                    target.PlayOneShot(_clip);
                    // WaitForSeconds uses scaled time. With Time.timeScale at 0 the sequence
                    // pauses after the current clip starts.
                    yield return new WaitForSeconds(_clip.length);
                }
            }
            playingRuntimeSetAudioClips.value = false;
        }
    #endregion

    }
}
