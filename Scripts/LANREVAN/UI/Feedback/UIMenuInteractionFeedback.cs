/*
 * Builds the interaction prompt for a UI menu. It looks up the UI data for the current interaction
 * type and the current interaction object type in two runtime sets. It then joins a prefix, the
 * object's name and a suffix, choosing them by whether interaction is blocked and whether the
 * current state is the data's neutral state. It writes the matching sprites into two sprite
 * references. The lookup results and the text are copied into read-only fields that can be viewed
 * in the inspector.
 */
using UnityEngine;
using LANREVAN.ModularSetup;
using LANREVAN.UI;
using LANREVAN.UI.Feedback;
using LANREVAN.Interaction.UI;
using LANREVAN.Interaction;

namespace LANREVAN.UI.Feedback
{
    /// <summary>
    /// Holds variables for the UI menu and updates feedback
    /// </summary>

    public class UIMenuInteractionFeedback : UIMenuFeedback
    {
        /// <summary>
        /// The references under GET are only read, while the two under SET are written by
        /// GetFeedback.
        /// </summary>
        [Header("UI Menu Interaction Feedback"), Space(order = 1)]
        [SubHeader("Refrences GET", order = 2)]
        [SerializeField]
        private UIDataRuntimeSet interactionsUIDataRuntimeSet;
        [SerializeField]
        private InteractionObjectUIDataRuntimeSet interactionObjectsUIDataRuntimeSet;
        [SerializeField]
        private InteractionTypeReference currentInteractionType;
        [SerializeField]
        private InteractionObjectTypeReference currentInteractionObjectType;
        [SerializeField]
        private InteractionStateReference currentInteractionState;
        [SerializeField]
        private BoolReference currentIsCantInteraction;

        [Space(order = 0), SubHeader("Refrences SET", order = 1)]
        [SerializeField]
        private SpriteReference currentInteractionImage;
        [SerializeField]
        private SpriteReference currentInteractionObjectImage;


        [Space]
        [SerializeField, ReadOnly]
        private InteractionUIData currentInteractionUIData;
        [SerializeField, ReadOnly]
        private InteractionObjectUIData currentInteractionObjectUIData;
        [SerializeField, ReadOnly]
        private string interactionObjectNameText;

        [SerializeField, ReadOnly]
        private string feedbacktext;



    /// <summary>
    /// Both lookups run again on every call. The result is the prefix plus a space, the object
    /// name, and a space plus the suffix, where empty prefixes and suffixes are left out. Example:
    /// not blocked, a state other than neutral, prefix "Open", empty suffix and name "Door" give
    /// "Open Door". An empty prefix leaves text null, and null plus "Door" is "Door", because C#
    /// string concatenation treats null as empty.
    /// </summary>
    public override string GetFeedback()
        {
            DebugMessage.Log(debug, this, "Get Interaction Feedback text and images");
            currentInteractionUIData = GetInteractionUIData();
            currentInteractionObjectUIData = GetInteractionObjectUIData();
            // If either lookup fails, the name and both sprites are cleared so that no stale
            // prompt stays visible, and null is returned.
            if (currentInteractionUIData == null || currentInteractionObjectUIData == null)
            {
                interactionObjectNameText = string.Empty;
                currentInteractionImage.value = null;
                currentInteractionObjectImage.value = null;
                return null;
            }
            interactionObjectNameText = currentInteractionObjectUIData.InteractionObjectName.value;

            string text = null;
            // Four cases: not blocked at neutral uses the ToNeutral texts, not blocked elsewhere
            // uses ToOther, blocked at neutral uses CantInteractToOther, and blocked elsewhere
            // uses CantInteractToNeutral.
            if (!currentIsCantInteraction.value)
            {
                if (currentInteractionUIData.NeutralInteractionState.value == currentInteractionState.value)
                {
                    if (currentInteractionUIData.ToNeutralStatePrefixText.value != "")
                    {
                        DebugMessage.Log(debug, this, "Add prefix to feedback text");
                        text = currentInteractionUIData.ToNeutralStatePrefixText.value + " ";
                    }
                    text += interactionObjectNameText;
                    if (currentInteractionUIData.ToNeutralStateSuffixText.value != "")
                    {
                        DebugMessage.Log(debug, this, "Add suffix to feedback text");
                        text += " " + currentInteractionUIData.ToNeutralStateSuffixText.value;
                    }
                    currentInteractionImage.value = currentInteractionUIData.ToNeutralStateImage.value;
                }
                else
                {
                    if (currentInteractionUIData.ToOtherStatePrefixText.value != "")
                    {
                        DebugMessage.Log(debug, this, "Add prefix to feedback text");
                        text = currentInteractionUIData.ToOtherStatePrefixText.value + " ";
                    }
                    text += interactionObjectNameText;
                    if (currentInteractionUIData.ToOtherStateSuffixText.value != "")
                    {
                        DebugMessage.Log(debug, this, "Add suffix to feedback text");
                        text += " " + currentInteractionUIData.ToOtherStateSuffixText.value;
                    }
                    currentInteractionImage.value = currentInteractionUIData.ToOtherStateImage.value;
                }
            }
            else
            {
                // When interaction is blocked, a null current state is treated like the neutral
                // state.
                if (currentInteractionUIData.NeutralInteractionState.value == currentInteractionState.value || currentInteractionState.value == null)
                {
                    if (currentInteractionUIData.CantInteractToOtherPrefixText.value != "")
                    {
                        DebugMessage.Log(debug, this, "Add prefix to feedback text");
                        text = currentInteractionUIData.CantInteractToOtherPrefixText.value + " ";
                    }
                    text += interactionObjectNameText;
                    if (currentInteractionUIData.CantInteractToOtherSuffixText.value != "")
                    {
                        DebugMessage.Log(debug, this, "Add suffix to feedback text");
                        text += " " + currentInteractionUIData.CantInteractToOtherSuffixText.value;
                    }
                }
                else
                {
                    if (currentInteractionUIData.CantInteractToNeutralPrefixText.value != "")
                    {
                        DebugMessage.Log(debug, this, "Add prefix to feedback text");
                        text = currentInteractionUIData.CantInteractToNeutralPrefixText.value + " ";
                    }
                    text += interactionObjectNameText;
                    if (currentInteractionUIData.CantInteractToNeutralSuffixText.value != "")
                    {
                        DebugMessage.Log(debug, this, "Add suffix to feedback text");
                        text += " " + currentInteractionUIData.CantInteractToNeutralSuffixText.value;
                    }
                }
                // Both blocked cases share one image, set after either text is built.
                currentInteractionImage.value = currentInteractionUIData.CantInteractImage.value;
            }

            // The object image is set on every path that gets past the null check.
            currentInteractionObjectImage.value = currentInteractionObjectUIData.InteractionObjectImage.value;

            DebugMessage.Log(debug, this, "Returning feedback text: " + text);
            // The assignment caches the text in feedbacktext and returns that same string.
            return feedbacktext = text;
        }

        /// <summary>
        /// Returns the first InteractionUIData in the set whose InteractionType equals the current
        /// type, or null after logging an error.
        /// </summary>
        private InteractionUIData GetInteractionUIData()
        {
            InteractionType interactionType = currentInteractionType.value;
            DebugMessage.Log(debug, this, "Get Interaction UI Data for " + currentInteractionType.value);
            
            foreach (UIData uiData in interactionsUIDataRuntimeSet.GetItems())
            {
                if (uiData is InteractionUIData)
                {
                    if (((InteractionUIData)uiData).InteractionType.value != interactionType)
                        continue;
                    DebugMessage.Log(debug, this, $"Found Interaction UIData for {interactionType}: {uiData}");
                    return uiData as InteractionUIData;
                }
                // Reached only for items that are not InteractionUIData. A matching item returns
                // and a mismatching one continues, so the scan keeps going past wrong-typed items.
                DebugMessage.LogError(true, this, $"interactionsUIDataRuntimeSet contains item of wrong type. Item name = {uiData}");
            }
            DebugMessage.LogError(true, this, $"No Interaction UI Data found {interactionType}");
            return null;
        }

        private InteractionObjectUIData GetInteractionObjectUIData()
        {
            InteractionObjectType interactionObjectType = currentInteractionObjectType.value;
            DebugMessage.Log(debug, this, $"Get Interaction Object UI Data");
            // A null object type returns before scanning, so no entry can match on null.
            if (interactionObjectType == null)
            {
                DebugMessage.LogError(true, this, $"Can't retrieve Interaction Object UI Data for null Interaction Object Type");
                return null;
            }

            foreach (InteractionObjectUIData interactionObjectUIData in interactionObjectsUIDataRuntimeSet.GetItems())
            {
                // The first entry with an equal type wins, and later duplicates are ignored.
                if (interactionObjectUIData.InteractionObjectType.value != interactionObjectType)
                    continue;
                DebugMessage.Log(debug, this, $"Found Interaction Object UIData for {interactionObjectType}: {interactionObjectUIData}");
                return interactionObjectUIData;
            }
            DebugMessage.LogError(true, this, $"No Interaction Object UI Data found {interactionObjectType}");
            return null;
        }
    }
}
