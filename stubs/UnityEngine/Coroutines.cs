// Stand-in for the Unity engine (not Unity itself): coroutine handles and the yield instructions the
// player loop understands.
using System;
using System.Collections;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal IEnumerator routine;
        internal string methodName;
        internal object waitingOn;
        internal double resumeAt;
        internal bool done;
        internal Coroutine parent;

        internal Coroutine() { }
    }

    /// <summary>Waits the given seconds of scaled game time.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    /// <summary>A yield the loop polls once a frame, after Update, until keepWaiting is false.</summary>
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    /// <summary>Waits the given seconds of unscaled real time.</summary>
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        double waitUntil = -1;
        readonly float waitTime;
        public WaitForSecondsRealtime(float time) { waitTime = time; }

        public override bool keepWaiting
        {
            get
            {
                if (waitUntil < 0) waitUntil = Time.realtimeSinceStartupAsDouble + waitTime;
                if (Time.realtimeSinceStartupAsDouble < waitUntil) return true;
                waitUntil = -1;
                return false;
            }
        }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => !predicate();
    }

    /// <summary>An operation the engine runs over frames (scene loads, web requests).</summary>
    public class AsyncOperation : YieldInstruction
    {
        internal float progressField;
        internal bool isDoneField;
        internal Func<bool> tick;
        public bool isDone => isDoneField;
        public float progress => progressField;
        public bool allowSceneActivation { get; set; } = true;

        internal void Complete()
        {
            if (isDoneField) return;
            progressField = 1f;
            isDoneField = true;
        }
    }
}
