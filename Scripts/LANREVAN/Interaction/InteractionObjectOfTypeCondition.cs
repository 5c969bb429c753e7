/*
 * Condition asset that passes when the referenced InteractionObject's ObjectType value equals the
 * value of any entry in checkTypes.
 */
using System.Collections.Generic;
using UnityEngine;
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;

namespace LANREVAN.Interaction
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Conditions/InteractionObjectOfTypeCondition")]
    public class InteractionObjectOfTypeCondition : ConditionVariable<InteractionObject, InteractionObjectVariable>
    {
        [Header("Interaction Object Of Type Condition")]
        [SerializeField]
        private List<InteractionObjectTypeReference> checkTypes;

        private void OnEnable()
        {
            showValueVariableInInspector = false;
        }

        public override bool IsMet()
        {
            DebugMessage.Log(debug, this, "Check is met");

            try
            {
                // The first match returns true, and an empty or all-mismatched list falls through
                // to false.
                foreach (InteractionObjectTypeReference type in checkTypes)
                {
                    if (conditionReference.ObjectType.value == type.value)
                    {
                        return true;
                    }  
                        
                }          
            }
            catch
            {
                DebugMessage.LogWarning(debug, this, "Can't check is met, returning false");
            }

            return false;
        }
    }
}
