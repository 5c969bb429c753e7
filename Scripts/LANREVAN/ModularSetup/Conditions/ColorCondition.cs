/*
 * Met when the reference color and the value color compare equal; each side comes from its
 * variable asset if one is assigned.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.Conditions
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Conditions/Color", order = -96)]
    public class ColorCondition : ConditionVariable<Color, ColorVariable>
    {
        public override bool IsMet()
        {
            DebugMessage.Log(debug, this, $"Is Met?");
            return conditionReference == conditionValue;
        }
    }
}
