/*
 * Condition asset that compares how many items a runtime set holds with the inherited condition
 * value, using the operator picked in checkType. It reuses the int condition base but ignores that
 * base's reference value, which OnEnable hides in the inspector.
 */
using UnityEngine;

using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;

namespace Assets.Scripts.ModularSetup.Conditions
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Conditions/RuntimeSetItemCount", order = -96)]
    public class RuntimeSetItemsCountCondition : ConditionVariable<int, IntVariable>
    {
        [Header("Runtime Set Items Count Condition")]
        [HeaderInfo("Dont use the refrence value for this condition, the runtimeset replaces the refrence")]
        [SerializeField] CheckType checkType;
        [SerializeField] RuntimeSet runtimeSet;
        void OnEnable()
        {
            // Hides the base reference field in the inspector each time the asset is enabled,
            // because the runtime set takes its place.
            showRefrenceVariableInInspector = false;
        }
        public override bool IsMet()
        {
            // Example: with 3 items and a conditionValue of 2, BiggerThan returns true and
            // SmallerThanOrEqual returns false.
            int itemsCount = runtimeSet.itemsCount;
            DebugMessage.Log(debug, this, "Check is met with itemcount " + itemsCount);
            switch (checkType)
            {
                case CheckType.Equals:
                    return itemsCount == conditionValue;
                case CheckType.Unequal:
                    return !(itemsCount == conditionValue);
                case CheckType.BiggerThan:
                    return (itemsCount > conditionValue);
                case CheckType.BiggerThanOrEqual:
                    return (itemsCount >= conditionValue);
                case CheckType.SmallerThan:
                    return (itemsCount < conditionValue);
                case CheckType.SmallerThanOrEqual:
                    return (itemsCount <= conditionValue);
                // A check type not handled above is never met.
                default:
                    return false;                    
            }
        }
    }
}
