/*
 * Declares a ScriptableObject variable asset type that stores a VideoClip reference.
 */
using UnityEngine;
using UnityEngine.Video;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Variable/VideoClip", order = -100)]
    public class VideoClipVariable : Variable<VideoClip, VideoClipVariable>
    {
    }
}
