/*
 * Lets a field use either a fixed AudioClip or an AudioClipVariable.
 */
namespace LANREVAN.ModularSetup
{
    [System.Serializable]
    public class AudioClipReference : Reference<UnityEngine.AudioClip, AudioClipVariable> { }

}
