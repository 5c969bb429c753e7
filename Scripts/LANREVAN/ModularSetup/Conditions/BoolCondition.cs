/*
 * Met when the reference bool equals the value bool; each side comes from its variable asset when
 * one is assigned, otherwise from the inline field.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.Conditions
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Conditions/Bool", order = -96)]
    public class BoolCondition : ConditionVariable<bool, BoolVariable>
    {
        public override bool IsMet()
        {
            DebugMessage.Log(debug, this, $"Is met = {conditionReference == conditionValue}");
            return conditionReference == conditionValue;
        }
    }
}
