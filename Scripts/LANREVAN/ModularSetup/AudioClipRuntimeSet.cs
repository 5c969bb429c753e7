/*
 * Asset type, created from the editor's create menu, that keeps a runtime set of AudioClip items.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/RuntimeSet/AudioClip", order = -99)]
    public class AudioClipRuntimeSet : RuntimeSet<AudioClip, AudioClipVariable, AudioClipRuntimeSet> { }
}
