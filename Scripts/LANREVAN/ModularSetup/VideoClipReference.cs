/*
 * Lets a field use either a fixed VideoClip or a VideoClipVariable.
 */
namespace LANREVAN.ModularSetup
{
    [System.Serializable]
    public class VideoClipReference : Reference<UnityEngine.Video.VideoClip, VideoClipVariable> { }

}
