/*
 * Plays one randomly chosen clip through the AudioSource, or nothing when the list is empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerFootstepSound : MonoBehaviour
{
    [Header("Footstep Settings")]
    public List<AudioClip> footsteps;
    public AudioSource stepAudioSource;

    public void PlayRandomFootStep()
    {
        if (footsteps.Count == 0) { return; }
        // Integer Random.Range excludes its maximum, giving indices 0 to Count-1.
        stepAudioSource.clip = footsteps[(Random.Range(0, footsteps.Count))];
        stepAudioSource.PlayOneShot(stepAudioSource.clip);
    }
}
