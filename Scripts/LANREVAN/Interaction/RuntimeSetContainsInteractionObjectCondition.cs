/*
 * Condition asset that passes when the InteractionObject runtime set in conditionReference
 * contains the object held by checkInteractionObject, and logs the outcome when debug is on.
 */
using UnityEngine;
using LANREVAN.ModularSetup.Conditions;
using LANREVAN.ModularSetup;

namespace LANREVAN.Interaction
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Conditions/RuntimeSetContainsInteractionObject")]
    public class RuntimeSetContainsInteractionObjectCondition : RuntimeSetCondition<InteractionObject, InteractionObjectVariable,InteractionObjectRuntimeSet>
    {
        [Header("RuntimeSet Contains InteractionObject Condition")]

        [SerializeField]
        private InteractionObjectReference checkInteractionObject;

        private void OnEnable()
        {
            // Only conditionReference and checkInteractionObject are read, so the value-variable
            // field is not shown.
            showValueVariableInInspector = false;
        }

        public override bool IsMet()
        {
            try
            {
                if (conditionReference.Contains(checkInteractionObject.value))
                {
                    DebugMessage.Log(debug, this, conditionReference.ToString() + " contains " + checkInteractionObject.ToString() + ". Condition is met");
                    return true;
                }
                else
                {
                    DebugMessage.Log(debug, this, conditionReference.ToString() + " does not contain " + checkInteractionObject.ToString() + ". Condition is NOT met");
                    return false;
                }
            }
            catch
            {
                DebugMessage.LogError(true, this, "Cant check condition either refrence(runtimeset) or value is assigned wrong");
                return false;
            }
         
        }
    }
}
