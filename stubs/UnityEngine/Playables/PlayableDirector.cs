// Stand-in for the Unity engine (not Unity itself): a timeline director as data; Play, Pause and Stop
// raise its played, paused and stopped events.
using System;

namespace UnityEngine.Playables
{
    public class PlayableDirector : Behaviour
    {
        public bool playOnAwake { get; set; } = true;

        public event Action<PlayableDirector> played;
        public event Action<PlayableDirector> paused;
        public event Action<PlayableDirector> stopped;

        public void Play()
        {
            played?.Invoke(this);
        }

        public void Pause()
        {
            paused?.Invoke(this);
        }

        public void Stop()
        {
            stopped?.Invoke(this);
        }
    }
}
