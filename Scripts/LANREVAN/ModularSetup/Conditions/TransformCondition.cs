/*
 * Met only when the reference and value are the same Transform by ==; two transforms with the same
 * position, rotation and scale do not match.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.Conditions
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Conditions/Transform", order = -96)]
    public class TransformCondition : ConditionVariable<UnityEngine.Transform, TransformVariable>
    {
        public override bool IsMet()
        {
            DebugMessage.Log(debug, this, "Is met = " + (conditionReference == conditionValue));
            return conditionReference == conditionValue;
        }
    }
}
