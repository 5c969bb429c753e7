/*
 * Compares the integer reference with the integer value using the selected check type, with the
 * reference as the left operand. Every CheckType member has a case, so the default branch is hit
 * only by out-of-range enum values; it logs an error, pauses the editor and returns false.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.Conditions
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Conditions/Int", order = -96)]
    public class IntCondition : ConditionVariable<int, IntVariable>
    {
        [Header("Int Condition")]
        [HeaderInfo("Checks refrence against value")]
        [SerializeField] private CheckType checkType;

        public override bool IsMet()
        {
            switch (checkType)
            {
                case CheckType.Equals:
                    return conditionReference == conditionValue;
                case CheckType.Unequal:
                    return conditionReference != conditionValue;
                // For example, reference 7 and value 5 make BiggerThan true and SmallerThan false.
                case CheckType.BiggerThan:
                    return conditionReference > conditionValue;
                case CheckType.BiggerThanOrEqual:
                    return conditionReference >= conditionValue;
                case CheckType.SmallerThan:
                    return conditionReference < conditionValue;
                case CheckType.SmallerThanOrEqual:
                    return conditionReference <= conditionValue;
                default:
                    Debug.LogError("Condition uses not implemented CheckType " + checkType.ToString());
                    Debug.Break();
                    return false;
            }
        }
    }
}
