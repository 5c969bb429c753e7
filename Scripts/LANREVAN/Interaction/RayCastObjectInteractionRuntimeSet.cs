using UnityEngine;

namespace LANREVAN.Interaction
{
    /// <summary>
    /// Runtime set of all raycast interaction objects
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/RuntimeSets/RayCastObjectInteraction")]
    public class RayCastObjectInteractionRuntimeSet : LANREVAN.ModularSetup.RuntimeSet<LANREVAN.Interaction.RayCastObjectInteraction, LANREVAN.Interaction.RayCastObjectInteractionVariable, LANREVAN.Interaction.RayCastObjectInteractionRuntimeSet>
    {
        /// <summary>
        /// Set all items to neutral state
        /// </summary>
        public void SetItemsToNeutralState()
        {
            LANREVAN.ModularSetup.DebugMessage.Log(debug, this, "Set items to neutral state");

            // Calls SetToNeutralState on each raycast item from GetItems, in that order; with an
            // empty set only the log line above runs.
            foreach (LANREVAN.Interaction.RayCastObjectInteraction item in GetItems())
            {
                item.SetToNeutralState();
            }
        }

        /// <summary>
        /// Set all items to other state
        /// </summary>
        public void SetItemsToOtherState()
        {
            LANREVAN.ModularSetup.DebugMessage.Log(debug, this, "Set items to other state");

            // Same pass with SetToOtherState; items are handled in GetItems order and an empty set
            // changes nothing beyond logging.
            foreach (LANREVAN.Interaction.RayCastObjectInteraction item in GetItems())
            {
                item.SetToOtherState();
            }
        }
    }
}
