/*
 * Loops over a runtime set's items. Each OnForEach overload copies the items, from a passed set or
 * the assigned one, into routineTargets. The routine then writes each item into currentItem and
 * raises onItem. The routine yields only after the last item, so StartCoroutine runs the whole
 * loop at once, and every onItem fires before the base raises onForEach.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace LANREVAN.ModularSetup.ForEach
{
    public abstract class ForEachRuntimeSet<T, VarT, RefT, RunT, RefRunT> : ForEach where VarT : Variable<T, VarT> where RefT : Reference<T, VarT> where RunT : RuntimeSet<T, VarT, RunT> where RefRunT : RuntimeSetReference<T, VarT, RunT>
    {
        [Header("For Each RuntimeSet")]
        [Tooltip("The value for this foreach")]
        [SerializeField] RefRunT targets;

        [Tooltip("Refrence to the current item variable scriptable object")]
        [SerializeField] public RefT currentItem;

        List<T> routineTargets = new List<T>();

        [Space]
        [SubHeader("Events")]
        [SerializeField] UnityEvent onItem;

        public void OnForEach(RunT target)
        {
            DebugMessage.Log(debug, this, $"OnForEach on {target}");
            // Copies the items, so changes to the set during the loop don't change which items are
            // visited.
            routineTargets = new List<T>(target.GetItems());
            //Go to the regular onforeach
            base.OnForEach();
        }

        public override void OnForEach()
        {
            DebugMessage.Log(debug, this, $"OnForEach on assigned runtimeset {targets}");
            routineTargets = new List<T>(targets.value);
            //Go to the regular onforeach
            base.OnForEach();
        }

        internal override IEnumerator ForEachRoutine()
        {
            // The stop flag is read before each item, so StopForEach called from an onItem handler
            // ends the loop after the current item.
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
                        // If the assignment throws, the error is logged and the item is raised
                        // with currentItem's previous value.
                        DebugMessage.LogError(true, this, $"The types for {nameof(currentItem)} and runtimeset items dont match");
                    }
                }

                DebugMessage.Log(debug, this, $"For Each on item {currentItem.value}");
                OnItem(currentItem.value);
            }

            yield return null;
        }

        public virtual void OnItem(T value)
        {
            onItem.OnInvoke(this);
        }
    }
}
