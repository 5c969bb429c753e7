/*
 * Assigns a video clip variable's value to the required VideoPlayer's clip through the inherited
 * target field.
 */
using UnityEngine;
using UnityEngine.Video;

using LANREVAN.ModularSetup;

namespace LANREVAN.UI.Extensions
{
    [RequireComponent(typeof(VideoPlayer))]
    public class SetVideoPlayerClipAsVariable : SetTargetAsVariable<VideoPlayer>
    {
        public void SetClip(VideoClipVariable targetVariable)
        {
            DebugMessage.Log(debug, this, "Set clip to " + targetVariable.value);
            target.clip = targetVariable.value;
        }
    }
}
