/*
 * Abstract loop runner. OnForEach clears the stop flag, starts ForEachRoutine on the coroutine
 * runner, keeps the handle, then raises onForEach. StopForEach sets the stop flag before it stops
 * the coroutine; any exception from stopping is caught and logged as a warning.
 */
using System.Collections;
using UnityEngine;

namespace LANREVAN.ModularSetup.ForEach
{
    public abstract class ForEach : ClassBase
    {
        [Header("ForEach")]
        [SerializeField] UnityEvent onForEach;

        Coroutine forEachCoroutine;
        [SerializeField] protected bool stopForEach;

        internal abstract IEnumerator ForEachRoutine();

        public virtual void OnForEach()
        {
            DebugMessage.Log(debug, this, "On For Each");
            stopForEach = false;
            forEachCoroutine = coroutineRunner.StartCoroutine(ForEachRoutine());
            onForEach.OnInvoke(this);
        }

        public virtual void StopForEach()
        {
            DebugMessage.Log(debug, this, "Stop For Each");
            try
            {
                stopForEach = true;
                coroutineRunner.StopCoroutine(forEachCoroutine);
            }
            catch
            {
                DebugMessage.LogWarning(debug, this, "No routine to stop");
            }
        }
    }
}
