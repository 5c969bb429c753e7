/*
 * Base for list conditions whose variable slots are runtime set assets. Both sides resolve to the
 * assigned set's GetItems result, and any exception, such as an unassigned set, falls back to the
 * inline list. IsMet is left to subclasses.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LANREVAN.ModularSetup.Conditions
{
    public abstract class RuntimeSetCondition<T, VarT, RunT> : ConditionVariable<List<T>, RunT> where VarT : Variable<T, VarT> where RunT : RuntimeSet<T, VarT, RunT>
    {
        internal override List<T> GetConditionValue(List<T> _value, RunT varValue)
        {
            try
            {
                return varValue.GetItems();
            }
            catch
            {
                DebugMessage.Log(debug, this, $"Get Condition Refrence: No suitable var value found, returning normal refrence");
                return _value;
            }
        }

        internal override List<T> GetConditionRefrence(List<T> _refrence, RunT varRefrence)
        {
            // Logs on every reference read while debug is on, before the set is resolved.
            DebugMessage.Log(debug, this, $"Get Condition Refrence: {varRefrence} to runtimset ");
            try
            {
                return varRefrence.GetItems();
            }
            catch
            {
                DebugMessage.Log(debug, this, $"Get Condition Refrence: No suitable var refrence found, returning normal refrence");
                return _refrence;
            }
        }
    }
}
