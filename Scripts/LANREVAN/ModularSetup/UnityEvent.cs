/*
 * Subclass whose plain Invoke only logs an error, so listeners are fired through OnInvoke, which
 * ignores its target argument.
 */
using System;

namespace LANREVAN.ModularSetup
{
    [Serializable]
    public class UnityEvent : UnityEngine.Events.UnityEvent
    {
        [Obsolete("Use UnityEvent.DoInvoke(target)")]
        public new void Invoke() => Explain.Logger.LogError("Use UnityEvent.DoInvoke(target)");

        public void OnInvoke(object target) => base.Invoke();
    }
}
