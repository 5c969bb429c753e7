/*
 * Variable asset holding a single AudioClip, created from the asset menu under ModularSetup.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Variable/AudioClip", order = -100)]
    public class AudioClipVariable : Variable<AudioClip, AudioClipVariable>
    {
    }

}
