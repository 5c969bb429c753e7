/*
 * Met when the reference and value vectors compare equal with Vector3 ==, which tolerates tiny
 * floating-point differences instead of requiring an exact match.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.Conditions
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Conditions/Vector3")]
    public class Vector3Condition : ConditionVariable<Vector3, Vector3Variable>
    {
        public override bool IsMet()
        {
            DebugMessage.Log(debug, this, "Is Met? " + conditionReference.ToString() + " = " + conditionValue.ToString());
            return conditionReference == conditionValue;
        }
    }
}
