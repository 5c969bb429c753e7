/*
 * Runtime set of VariableBase assets; ResetVariablesToDefault calls ResetValueToDefault on each
 * stored variable in list order.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/RuntimeSet/Variable", order = -99)]
    public class VariableRuntimeSet : RuntimeSet<VariableBase, VariableBaseVariable, VariableRuntimeSet>
    {
        public void ResetVariablesToDefault()
        {
            foreach (var item in GetItems())
            {
                item.ResetValueToDefault();
            }
        }
    }
}
