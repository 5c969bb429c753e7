/*
 * Component holding a list of items through a runtime set reference; it copies the list to or from
 * runtime sets and appends single items.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    public abstract class ListContainer<T, VarT, RunT, RefRunT> : MonoBehaviourBase
        where VarT : Variable<T, VarT> 
        where RunT : RuntimeSet<T, VarT, RunT>
        where RefRunT : RuntimeSetReference<T, VarT, RunT>
    {
        [Header("Container")]
        [SerializeField] public RefRunT content;

        public abstract RefRunT ReturnNewRefRunT();

        public void GetTargets(RunT target)
        {
            DebugMessage.Log(debug, this, $"Get contents in {target}");
            target.SetItems(content.value);
        }
        public void SetTargets(RunT target)
        {
            DebugMessage.Log(debug, this, $"Set contents to {target}");


            // A new list is built from the source items, so later changes to the target's list do
            // not show up in content.
            content.value = new List<T>(target.GetItems());
        }

        public void AddTarget(VarT target) 
        {
            AddTarget(target.value);
        }
        public void AddTarget(T target) 
        {
            DebugMessage.Log(debug, this, $"Add Target {target}");

            // A missing reference is created through the subclass factory before the item is
            // added.
            if (content == null)
                content = ReturnNewRefRunT();

            content.value.Add(target);
        }
    }
}
