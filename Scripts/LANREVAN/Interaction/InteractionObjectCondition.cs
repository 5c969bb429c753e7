/*
 * Condition asset that compares an interaction object against a configured value with the check
 * type picked in the Inspector. IsMet is its entry point and reads the inherited
 * conditionReference and conditionValue fields.
 */
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;
using UnityEngine;

namespace LANREVAN.Interaction
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Conditions/InteractionObjectCondition")]
    public class InteractionObjectCondition : ConditionVariable<InteractionObject, InteractionObjectVariable>
    {
        [Header("Interaction Object Condition")]
        [SerializeField]
        private CheckType checkType;

        /// <summary>
        /// Compares by object reference. Any other CheckType logs an error, pauses the editor and
        /// returns false.
        /// </summary>
        public override bool IsMet()
        {
            switch (checkType)
            {
                case CheckType.Equals:
                    return conditionReference == conditionValue;
                case CheckType.Unequal:
                    return conditionReference != conditionValue;
                default:
                    Debug.LogError("Condition uses not implemented CheckType " + checkType.ToString());
                    Debug.Break();
                    // Returning false makes an unhandled check type count as unmet, never met.
                    return false;
            }
        }
    }
}
