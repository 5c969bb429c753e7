/*
 * Component that relays a PlayableDirector's played, paused and stopped events to inspector
 * events, subscribing once through the ComponentCallBacks setup.
 */
using UnityEngine;
using UnityEngine.Playables;

namespace LANREVAN.ModularSetup
{
    [RequireComponent(typeof(PlayableDirector))]
    internal class PlayableDirectorCallbacks : ComponentCallBacks<PlayableDirector>
    {
        [Header("Playable Director CallBacks")]
        [SerializeField] private UnityEvent onStarted;
        [SerializeField] private UnityEvent onPaused;
        [SerializeField] private UnityEvent onStopped;

        protected override void Setup()
        {
            // These handlers are never removed here; because ComponentCallBacks runs Setup only
            // once, they are not added twice.
            target.played += Started;
            target.paused += Paused;
            target.stopped += Stopped;

            // A director set to play on awake may already be playing before these handlers attach,
            // so the start event is raised here by hand.
            if (target.playOnAwake)
                Started(target);
        }

        private void Started(PlayableDirector target)
        {
            DebugMessage.Log(debug, this, "Director Started");
            onStarted.OnInvoke(this);
        }

        private void Paused(PlayableDirector target)
        {
            DebugMessage.Log(debug, this, "Director Paused");
            onPaused.OnInvoke(this);
        }

        private void Stopped(PlayableDirector target)
        {
            DebugMessage.Log(debug, this, "Director Stopped");
            onStopped.OnInvoke(this);
        }
    }
}
