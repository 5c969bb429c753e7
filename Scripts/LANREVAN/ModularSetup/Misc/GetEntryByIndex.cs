/*
 * GetByIndex writes the runtime set item at entryIndex into the passed variable with SetValue; an
 * index outside the items throws.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.ModularSetup.Misc
{
    public class GetEntryByIndex<T, VarT, RunT> : ScriptableObjectBase where VarT : Variable<T, VarT> where RunT : RuntimeSet<T, VarT, RunT>
    {
        [Header("Get Entry By Index")]
        [SerializeField] internal RunT runtimeSet;
        [SerializeField] IntReference entryIndex;

        public virtual void GetByIndex(VarT var)
        {
            var.SetValue(runtimeSet.GetItems()[entryIndex.value]);
        }
    }
}
