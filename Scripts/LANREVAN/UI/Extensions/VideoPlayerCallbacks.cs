/*
 * Relays the VideoPlayer's started and loopPointReached events to the onPlayVideo and
 * onVideoReachedEnd UnityEvents. Setup subscribes both handlers, and the ComponentCallBacks base
 * decides when it runs.
 */
using LANREVAN.ModularSetup;
using UnityEngine;
using UnityEngine.Video;

namespace LANREVAN.UI.Extensions
{
    [RequireComponent(typeof(VideoPlayer))]
    internal class VideoPlayerCallbacks : ComponentCallBacks<VideoPlayer>
    {
        [Header("Video Player CallBacks")]
        [SerializeField] private UnityEvent onPlayVideo;
        [SerializeField] private UnityEvent onVideoReachedEnd;
        protected override void Setup()
        {
            target.started += OnPlayVideo;
            // loopPointReached is raised when playback reaches the end of the content, including
            // on every pass when looping is on.
            target.loopPointReached += OnEndVideo;
        }

        private void OnPlayVideo(VideoPlayer target)
        {
            DebugMessage.Log(debug, this, "On Play Video");
            onPlayVideo.OnInvoke(this);
        }

        private void OnEndVideo(VideoPlayer target)
        {
            DebugMessage.Log(debug, this, "On end of Video");
            onVideoReachedEnd.OnInvoke(this);
        }
    }
}
