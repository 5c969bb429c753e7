using UnityEngine;

namespace LANREVAN.Interaction
{
    /// <summary>
    /// Runtime set of all interaction objects
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/RuntimeSets/ObjectInteraction")]
    public class ObjectInteractionRuntimeSet : LANREVAN.ModularSetup.RuntimeSet<LANREVAN.Interaction.ObjectInteraction, LANREVAN.Interaction.ObjectInteractionVariable, LANREVAN.Interaction.ObjectInteractionRuntimeSet>
    {
        /// <summary>
        /// Set all items to neutral state
        /// </summary>
        public void SetItemsToNeutralState()
        {
            LANREVAN.ModularSetup.DebugMessage.Log(debug, this, "Set items to neutral state");

            // Calls SetToNeutralState on every item GetItems returns, in that order; an empty set
            // only logs the message above.
            foreach (LANREVAN.Interaction.ObjectInteraction item in GetItems())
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

            // Same pass as above but with SetToOtherState; order follows GetItems and an empty set
            // changes nothing.
            foreach (LANREVAN.Interaction.ObjectInteraction item in GetItems())
            {
                item.SetToOtherState();
            }
        }
    }
}
