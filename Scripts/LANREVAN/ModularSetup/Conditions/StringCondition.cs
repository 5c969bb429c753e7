/*
 * Met when the reference and value strings match by ordinal, case-sensitive ==; two nulls count as
 * equal.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.Conditions
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Conditions/String", order = -96)]
    public class StringCondition : ConditionVariable<string, StringVariable>
    {
        public override bool IsMet()
        {
            return conditionReference == conditionValue;
        }
    }
}
