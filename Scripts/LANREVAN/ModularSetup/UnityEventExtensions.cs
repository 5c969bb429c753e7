using System.Diagnostics;
using UnityEngine.Events;

namespace LANREVAN.ModularSetup { 
    public static class UnityEventExtensions
    {
        [Conditional("DEVELOPMENT_BUILD"), Conditional("UNITY_EDITOR")]
        public static void CheckTarget(this UnityEventBase e, object target)
        {
#if DEVELOPMENT_BUILD || UNITY_EDITOR
            var loc = (target is UnityEngine.Component c) ? (", at " + Explain.ComponentExtensions.GetHierarchyPath(c)) : string.Empty;
            for (int i = e.GetPersistentEventCount(), j = 0; j < i; j++)
                try
                {
                    var t = e.GetPersistentTarget(j);
                    var m = e.GetPersistentMethodName(j);

                    if (e.GetPersistentListenerState(j) == UnityEventCallState.Off)
                        Explain.Logger.LogWarning($"[{target} ({target.GetType().FullName})]: Event for target {t} will not execute at runtime; index {j}{loc}");
                    else if (!t)
                        Explain.Logger.LogError($"[{target} ({target.GetType().FullName})]: Event has no target; index {j}{loc}");
                    else if (string.IsNullOrEmpty(m))
                        Explain.Logger.LogError($"[{target} ({target.GetType().FullName})]: Event for target {t} has no method name; index {j}{loc}");
                    else if (t.GetType().GetMethod(m) is null)
                        Explain.Logger.LogError($"[{target} ({target.GetType().FullName})]: Event for target {t} method name {m} has been changed; index {j}{loc}");
                }
                catch (System.Reflection.AmbiguousMatchException) { /* cannot verify, leave it */ }
#endif
        }
    }
}
