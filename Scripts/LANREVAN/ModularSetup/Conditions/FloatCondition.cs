/*
 * Compares a float reference, on the left, against a float value, on the right, using the chosen
 * check type. Equals and Unequal compare exactly. Example: BiggerThan with reference 3 and value 2
 * is met.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.Conditions
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Conditions/Float", order = -96)]
    public class FloatCondition : ConditionVariable<float, FloatVariable>
    {
        [Header("Float Condition")]
        [SerializeField] CheckType checkType;

        public override bool IsMet()
        {
            DebugMessage.Log(debug, this, $"Is Met?");
            switch (checkType)
            {
                case CheckType.Equals:
                    return conditionReference == conditionValue;
                case CheckType.Unequal:
                    return conditionReference != conditionValue;
                case CheckType.BiggerThan:
                    return conditionReference > conditionValue;
                case CheckType.BiggerThanOrEqual:
                    return conditionReference >= conditionValue;
                case CheckType.SmallerThan:
                    return conditionReference < conditionValue;
                case CheckType.SmallerThanOrEqual:
                    return conditionReference <= conditionValue;
                // An unhandled check type logs an error, pauses the editor through Debug.Break and
                // counts as not met.
                default:
                    Debug.LogError($"Condition uses not implemented {nameof(CheckType)} {checkType}");
                    Debug.Break();
                    return false;
            }
        }
    }
}
