// Stand-in for the Unity engine (not Unity itself): video as data. Nothing is decoded: a playing
// VideoPlayer raises started, then loopPointReached once its clip's length of game time has passed.
namespace UnityEngine.Video
{
    public class VideoClip : Object
    {
        public VideoClip() { }
        public VideoClip(string name, double length) { this.name = name; this.length = length; }
        public double length { get; set; }
    }

    public class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);

        double startedAt;
        bool playing;

        public VideoClip clip { get; set; }

        public event EventHandler started;
        public event EventHandler loopPointReached;

        public void Play()
        {
            if (playing) return;
            playing = true;
            startedAt = Time.timeAsDouble;
            started?.Invoke(this);
            PlayerLoop.Run(new AsyncOperation(), () =>
            {
                if (!playing || this == null) return true;
                if (clip == null || Time.timeAsDouble - startedAt < clip.length) return false;
                loopPointReached?.Invoke(this);
                playing = false;
                return true;
            });
        }
    }
}
