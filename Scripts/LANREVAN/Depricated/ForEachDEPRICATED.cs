/*
 * Base for coroutine-driven loops. OnForEach clears the stop flag and starts the subclass's
 * ForEachRoutine, and StopForEach sets the flag and stops that coroutine. Subclasses read
 * stopForEach, so a loop can also end on its own.
 */
using System.Collections;
using UnityEngine;
using LANREVAN.ModularSetup;

namespace LANREVAN.Depricated
{
    public abstract class ForEachDEPRICATED : MonoBehaviourBase
    {
        [Header("ForEach")]
        Coroutine forEachCoroutine;
        internal bool stopForEach = false;
        internal abstract IEnumerator ForEachRoutine();
        public virtual void OnForEach()
        {
            DebugMessage.LogWarning(true, this, "[DEPRICATED use component version]On For Each");
            stopForEach = false;
            forEachCoroutine = StartCoroutine(ForEachRoutine());
        }
        public virtual void StopForEach()
        {
            DebugMessage.LogWarning(true, this, "[DEPRICATED use component version]Stop For Each");
            // Any failure while stopping the coroutine is logged as a warning and is not passed
            // on.
            try
            {
                stopForEach = true;
                StopCoroutine(forEachCoroutine);
            }
            catch
            {
                DebugMessage.LogWarning(true, this, "[DEPRICATED use component version]No routine to stop");
            }
        }
    }
}
