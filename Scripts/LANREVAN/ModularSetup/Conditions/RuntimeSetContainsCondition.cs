/*
 * Met when the referenced runtime set contains the referenced value. Both inherited field pairs
 * are hidden in OnEnable, which also stops CheckRefrence from warning about the unused reference.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.Conditions
{
    public abstract class RuntimeSetContainsCondition<T, VarT, RefT, RunT, RefRunT> : ConditionVariable<T, VarT> where VarT : Variable<T, VarT> where RefT : Reference<T, VarT> where RunT : RuntimeSet<T, VarT, RunT> where RefRunT : RuntimeSetReference<T, VarT, RunT>
    {
        [SerializeField] RefRunT runtimeSet;
        [SerializeField] RefT containsValue;

        void OnEnable()
        {
            ShowRefrenceValueVariable(false);
            ShowValueVariable(false);
        }

        public override bool IsMet()
        {
            return runtimeSet.value.Contains(containsValue.value);
        }
    }
}
