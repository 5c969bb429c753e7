/*
 * Condition asset that tests the CurrentState of every ObjectInteraction in the runtime set
 * against checkState. Depending on checkType it passes when all, any or none of them are in that
 * state, and it stops at the first entry that decides the result. OnEnable passes false for the
 * value variable and true for the reference value variable, because only the set and checkState
 * are read.
 */
using UnityEngine;
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;

namespace LANREVAN.Interaction
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Conditions/RuntimeSetObjectInteractionOfInteractionState")]
    public class RuntimeSetObjectInteractionOfInteractionStateRuntimeSetCondition : RuntimeSetCondition<ObjectInteraction, ObjectInteractionVariable, ObjectInteractionRuntimeSet>
    {
        [Header("RuntimeSet ObjectInteraction Of InteractionState")]
        [SerializeField]
        private InteractionStateReference checkState;
        [SerializeField]
        private CheckType checkType;

        public override bool IsMet()
        {
            DebugMessage.Log(debug, this, "Check is met");
            // Example: states A, A, B with checkState A give AllAreOfState false, AnyIsOfState
            // true and NonAreOfState false.
            switch (checkType)
            {
                case CheckType.AllAreOfState:

                    // Returns false at the first entry not in checkState; an empty set has no such
                    // entry, so it passes.
                    foreach (ObjectInteraction interaction in conditionReference)
                    {
                        if (interaction.CurrentState != checkState.value)
                        {
                            DebugMessage.Log(debug, this, interaction + " does not have the interaction type " + checkState.value + ", condition is NOT met");
                            return false;
                        }
                        else
                            DebugMessage.Log(debug, this, interaction + " has the interaction type " + interaction.CurrentState);
                    }
                    DebugMessage.Log(debug, this, "condition is met, all object have the " + checkState.value + " interaction state");
                    return true;

                case CheckType.AnyIsOfState:

                    // Returns true at the first entry in checkState, so an empty set fails.
                    foreach (ObjectInteraction interaction in conditionReference)
                    {
                        if (interaction.CurrentState == checkState.value)
                        {
                            DebugMessage.Log(debug, this, "condition is met " + interaction + " has the " + checkState.value + " interaction state");
                            return true;
                        }
                    }
                    DebugMessage.Log(debug, this, "condition is NOT met, none of the objects have the " + checkState.value + " interaction state");
                    return false;

                case CheckType.NonAreOfState:

                    // Returns false at the first entry in checkState; an empty set passes, as with
                    // AllAreOfState.
                    foreach (ObjectInteraction interaction in conditionReference)
                    {
                        if (interaction.CurrentState == checkState.value)
                        {
                            DebugMessage.Log(debug, this, "condition is NOT met " + interaction + " has the " + checkState.value + " interaction state");
                            return false;
                        }
                    }
                    DebugMessage.Log(debug, this, "condition is met, none of the objects have the " + checkState.value + " interaction state");
                    return true;

                default:
                    return false;
            }        
        }

        private void OnEnable()
        {
            ShowValueVariable(false);
            ShowRefrenceValueVariable(true);
        }

        /// <summary>
        /// AnyIsOfState is 0, so a newly created asset starts in that mode.
        /// </summary>
        private enum CheckType
        {
            AnyIsOfState = 0,
            AllAreOfState = 1,
            NonAreOfState = 2
        }
    }
}
