/*
 * A scene component that holds a list filled in the inspector and pushes it into whichever runtime
 * set is passed to AddToRuntimeSet, clearing that set first when asked.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    public class AddListToRuntimeSet<T, VarT, RunT> : MonoBehaviourBase where VarT : Variable<T, VarT> where RunT : RuntimeSet<T, VarT, RunT>
    {
        [Header("Add List To Runtime Set"), SerializeField]
        private BoolReference clearRuntimeSetOnAdd;
        [SerializeField] private List<T> items = new List<T>(); // List to add

        public void AddToRuntimeSet(RunT target) // Add list to (multiple) runtimeset
        {
            try
            {
                //Debug
                DebugMessage.Log(debug, this, "Add List To : " + target);

                // With clearing, the set ends up holding just this list; without it the items are
                // appended, each still subject to the set's duplicate rule.
                if (clearRuntimeSetOnAdd.value)
                {
                    target.Clear();
                }
                target.AddList(items);
            }
            catch
            {
                // Any exception above, such as a null target, is logged and swallowed, never
                // rethrown.
                DebugMessage.LogError(true, this, "Cant add " + target + " to list, wrong type");
                return;
            }
        }
    }
}
