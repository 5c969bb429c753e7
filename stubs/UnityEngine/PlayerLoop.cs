// Stand-in for the Unity engine (not Unity itself): the player loop. Each frame advances Time, then runs
// FixedUpdate, Start, Update, coroutines, engine operations, LateUpdate, OnGUI, end-of-frame coroutines
// and the deferred destroys, in Unity's order. The host side (EngineHost) steps it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    internal static class PlayerLoop
    {
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, double at)> destroyQueue = new List<(Object, double)>();
        static readonly List<AsyncOperation> operations = new List<AsyncOperation>();
        static readonly Dictionary<Coroutine, int> yieldFrames = new Dictionary<Coroutine, int>();

        public static void Clear()
        {
            behaviours.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            operations.Clear();
            yieldFrames.Clear();
        }

        public static void Register(MonoBehaviour mb) => behaviours.Add(mb);

        public static void QueueDestroy(Object obj, float delay)
        {
            if (obj.destroyQueued) return;
            obj.destroyQueued = true;
            destroyQueue.Add((obj, Time.timeAsDouble + Math.Max(0f, delay)));
        }

        public static void Run(AsyncOperation op, Func<bool> tick)
        {
            op.tick = tick;
            operations.Add(op);
        }

        // ---- coroutines ----

        public static Coroutine Start(MonoBehaviour owner, IEnumerator routine, Coroutine parent)
        {
            var c = new Coroutine { owner = owner, root = routine, routine = routine, parent = parent };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            while (!c.done)
            {
                bool more;
                try { more = c.routine.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); more = false; }
                if (c.done) return;
                if (!more) { Finish(c); return; }

                object y = c.routine.Current;
                c.waitingOn = y;
                yieldFrames[c] = Time.frameCount;
                switch (y)
                {
                    case Coroutine inner:
                        if (inner.done) continue;
                        return;
                    case CustomYieldInstruction custom:
                        _ = custom.keepWaiting; // starts its clock at the yield, as Unity does
                        return;
                    case IEnumerator nested:
                        var child = Start(c.owner, nested, c);
                        if (child.done) continue;
                        c.waitingOn = child;
                        return;
                    case WaitForSeconds w:
                        c.resumeAt = Time.timeAsDouble + w.seconds;
                        return;
                    default:
                        return;
                }
            }
        }

        static void Finish(Coroutine c)
        {
            c.done = true;
            coroutines.Remove(c);
            yieldFrames.Remove(c);
            foreach (var w in coroutines.Where(w => w.waitingOn == c).ToList())
            {
                w.waitingOn = null;
                Advance(w);
            }
        }

        public static void Stop(Coroutine c)
        {
            if (c.done) return;
            c.done = true;
            coroutines.Remove(c);
            yieldFrames.Remove(c);
            foreach (var child in coroutines.Where(x => x.parent == c).ToList()) Stop(child);
        }

        public static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (var c in coroutines.Where(c => c.owner == (object)owner && (which == null || which(c))).ToList()) Stop(c);
        }

        static bool YieldedBefore(Coroutine c) => yieldFrames.TryGetValue(c, out var f) && f < Time.frameCount;

        static bool ReadyInUpdate(Coroutine c)
        {
            if (!YieldedBefore(c)) return false;
            switch (c.waitingOn)
            {
                case null: return true;
                case WaitForSeconds _: return Time.timeAsDouble >= c.resumeAt;
                case CustomYieldInstruction y: return !y.keepWaiting;
                case AsyncOperation op: return op.isDone;
                case Coroutine _:
                case WaitForEndOfFrame _:
                case WaitForFixedUpdate _:
                    return false;
                default: return true;
            }
        }

        static void Resume(Func<Coroutine, bool> ready)
        {
            foreach (var c in coroutines.ToList())
                if (!c.done && ready(c))
                {
                    c.waitingOn = null;
                    Advance(c);
                }
        }

        // ---- the frame ----

        static List<MonoBehaviour> Live() => behaviours.Where(b => !b.destroyed && b.enabledState).ToList();

        static void Call(string message, Func<MonoBehaviour, bool> when)
        {
            foreach (var b in Live())
                if (!b.destroyed && b.enabledState && when(b)) Messages.Send(b, message);
        }

        public static void Frame()
        {
            // FixedUpdate runs exactly once per frame here; Unity runs it zero or more times per
            // frame to keep pace with its fixed timestep.
            Call("FixedUpdate", b => b.started);
            Resume(c => c.waitingOn is WaitForFixedUpdate);

            foreach (var b in Live())
                if (!b.started && !b.destroyed && b.enabledState)
                {
                    b.started = true;
                    Messages.Send(b, "Start");
                }

            Call("Update", b => b.started);
            Resume(ReadyInUpdate);

            foreach (var op in operations.ToList())
                if (op.tick()) operations.Remove(op);

            Call("LateUpdate", b => b.started);
            GUI.labels.Clear();
            // OnGUI is called once per frame here; Unity calls it once per GUI event, so usually
            // several times a frame.
            Call("OnGUI", b => b.started);
            GUI.EndFrame();

            Resume(c => c.waitingOn is WaitForEndOfFrame);
            Input.EndFrame();

            foreach (var entry in destroyQueue.ToList())
                if (Time.timeAsDouble >= entry.at)
                {
                    destroyQueue.Remove(entry);
                    if (entry.obj) entry.obj.DestroyNow();
                }
            behaviours.RemoveAll(b => b.destroyed);
        }
    }
}
