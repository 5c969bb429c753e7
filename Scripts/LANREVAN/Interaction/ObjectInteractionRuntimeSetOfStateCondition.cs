/*
 * Condition asset that counts how many ObjectInteractions in the runtime set are in checkState and
 * compares that count to checkAmount. FixedAmount needs the count to equal checkAmount exactly.
 * The percentage modes treat checkAmount as a percent of the set size, rounded up or down, and
 * pass when the count reaches that threshold.
 */
using System.Collections.Generic;
using UnityEngine;
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;

namespace LANREVAN.Interaction
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Conditions/ObjectInteractionRuntimeSetState")]
    public class ObjectInteractionRuntimeSetOfStateCondition : RuntimeSetCondition<ObjectInteraction, ObjectInteractionVariable, ObjectInteractionRuntimeSet>
    {
        [Header("ObjectInteractionRuntimeSetStateCondition")]
        [SerializeField]
        private InteractionStateReference checkState;
        [SerializeField]
        private CheckType checkType;
        [SerializeField]
        private IntReference checkAmount;

        private void OnEnable()
        {
            ShowRefrenceValueVariable(true);
            showValueVariableInInspector = false;
        }

        public override bool IsMet()
        {
            // Without this early return an empty set would give a threshold of 0, which any count
            // meets, so both percentage modes would pass.
            if (conditionReference.Count == 0)
            {
                DebugMessage.LogWarning(true, this, "RuntimeSet has no items in it, returning false");
                return false;
            }

            // The loop and the percentage both use this copy, so both see the same items even if
            // the set changes while it is walked.
            List<ObjectInteraction> interactionsClone = new List<ObjectInteraction>(conditionReference);
          
            int correctStateAmount = 0;
            try
            {
                foreach (ObjectInteraction interaction in interactionsClone)
                {
                    DebugMessage.Log(debug, this, interaction.ToString() + " has state " + interaction.CurrentState.ToString());

                    if (interaction.CurrentState == checkState.value)
                    {
                        correctStateAmount++;
                    }
                }
                DebugMessage.Log(debug, this, "Correct state amount = " + correctStateAmount.ToString());
            }
            catch
            {
                // A null entry or an unassigned checkState stops the counting and fails the whole
                // check.
                DebugMessage.LogError(true, this, "Empty refrence in the runtimeSet");
                return false;
            }
          

            // Example: 5 items and checkAmount 50 give 0.5 and 2.5, so round-up needs 3 matches
            // and round-down needs 2.
            float percentage = checkAmount.value / 100f;
            float percentageAmount = (interactionsClone.Count * percentage);

            switch (checkType)
            {
                case CheckType.FixedAmount:
                    return correctStateAmount == checkAmount.value;
                case CheckType.PercentageRoundUp:
                    DebugMessage.Log(debug, this, "Percentage amount = " + percentageAmount.ToString());
                    return correctStateAmount >= Mathf.CeilToInt(percentageAmount);
                case CheckType.PercentageRoundDown:
                     DebugMessage.Log(debug, this, "Percentage amount = " + percentageAmount.ToString());
                    return correctStateAmount >= Mathf.FloorToInt(percentageAmount);
                default:
                    DebugMessage.LogError(true, this, "CheckType not defined in switch");
                    return false;
            }
        }

        private enum CheckType
        {
            FixedAmount = 0,
            PercentageRoundUp = 1,
            PercentageRoundDown = 2
        }
    }
}
