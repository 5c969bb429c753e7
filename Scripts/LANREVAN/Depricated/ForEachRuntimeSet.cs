/*
 * Generic loop over a copy of a runtime set's items. Either OnForEach overload fills
 * routineTargets, and then the base starts ForEachRoutine. That routine writes each item into
 * currentItem and raises onItem for it. The whole list is handled in a single frame, because the
 * routine yields only after the loop ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LANREVAN.ModularSetup;
namespace LANREVAN.Depricated
{
    public class ForEachRuntimeSet<T, VarT, RefT, RunT> : ForEachDEPRICATED
        where VarT : LANREVAN.ModularSetup.Variable<T, VarT>
        where RefT : LANREVAN.ModularSetup.Reference<T, VarT>
        where RunT : LANREVAN.ModularSetup.RuntimeSet<T, VarT, RunT>
    {
        [Header("DEPRICATED [use component version instead] For Each RuntimeSet")]
        [Tooltip("The value for this foreach")]
        [SerializeField] RunT targetRuntimeSet;
        [Tooltip("Refrence to the current item variable scriptable object")]
        [SerializeField] public RefT currentItem;
        List<T> routineTargets = new List<T>();
        [SerializeField, SubHeader("Events", order = 1), Space(order = 0)] UnityEvent onItem;
        public void OnForEach(RunT target)
        {
            DebugMessage.Log(debug, this, "OnForEach on " + target);
            // The items go into a new list, so the set can change during the loop without
            // affecting this run.
            routineTargets = new List<T>(target.GetItems());
            base.OnForEach();
        }
        public override void OnForEach()
        {
            DebugMessage.Log(debug, this, "OnForEach on assigned runtimeset " + targetRuntimeSet);
            routineTargets = new List<T>(targetRuntimeSet.GetItems());
            base.OnForEach();
        }
        internal override IEnumerator ForEachRoutine()
        {
            // The stop flag is read before each item. Nothing yields inside the loop, so only an
            // onItem handler can set it in time to end the run early.
            for (int i = 0; i < routineTargets.Count && !stopForEach; i++)
            {
                if (currentItem != null)
                {
                    try
                    {
                        currentItem.value = routineTargets[i];
                    }
                    catch
                    {
                        DebugMessage.LogError(true, this, "The types for currentItem and runtimeset items dont match");
                    }
                }
                DebugMessage.Log(debug, this, "For Each on item " + currentItem.value);
                OnItem(currentItem.value);
            }
            yield return null;
        }
        /// <summary>
        /// Subclasses override this to publish extra data before calling the base method, which
        /// raises onItem.
        /// </summary>
        public virtual void OnItem(T value)
        {
            onItem.OnInvoke(this);
        }
    }
}
