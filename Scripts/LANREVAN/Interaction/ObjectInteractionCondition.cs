/*
 * Condition asset that compares an object interaction against a configured value, picking equality
 * or inequality from a serialized check type. Each IsMet call first hands a message to
 * DebugMessage.Log with the inherited debug flag. This happens before the comparison, and also
 * before an unhandled check type throws.
 */
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;
using System;
using UnityEngine;

namespace LANREVAN.Interaction
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Conditions/ObjectInteractionCondition")]
    public class ObjectInteractionCondition : ConditionVariable<ObjectInteraction, ObjectInteractionVariable>
    {
        [Header("Object Interaction Condition")]
        [SerializeField]
        private CheckType checkType;

        /// <summary>
        /// Same comparison as the interaction object condition, but an unknown CheckType throws
        /// NotImplementedException instead of returning false.
        /// </summary>
        public override bool IsMet()
        {
            DebugMessage.Log(debug, this, "Is object interaction " + checkType.ToString() + "?");
            switch (checkType)
            {
                case CheckType.Equals:
                    return conditionReference == conditionValue;
                case CheckType.Unequal:
                    return conditionReference != conditionValue;
                default:
                    // Callers of IsMet get this exception when the asset holds a check type other
                    // than Equals or Unequal.
                    throw new NotImplementedException();
            }
        }
    }
}
