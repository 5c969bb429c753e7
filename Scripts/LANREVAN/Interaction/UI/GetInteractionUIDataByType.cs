/*
 * Finds the first InteractionUIData in a general UIData runtime set whose interaction type equals
 * targetType and writes it into the variable passed to GetInteractionUIData. If nothing matches, a
 * warning is logged and the variable keeps its previous value.
 */
using LANREVAN.ModularSetup;
using LANREVAN.UI;
using UnityEngine;

namespace LANREVAN.Interaction.UI
{
    public class GetInteractionUIDataByType : MonoBehaviourBase
    {
        [Header("Get Interaction UIData By Type")]
        [SerializeField]
        private UIDataRuntimeSet targetRuntimeSet;
        [SerializeField]
        private InteractionTypeReference targetType;

        public void GetInteractionUIData(InteractionUIDataVariable target)
        {
            DebugMessage.Log(debug, this, "Get Interaction UI Data in " + target);
            foreach (var item in targetRuntimeSet.GetItems())
            {
                // The as cast gives null for items of other UIData types, which are then skipped;
                // ObjectInteractionUIData derives from InteractionUIData, so its entries can also
                // match here on interaction type alone.
                var interactionUIData = item as InteractionUIData;
                if (interactionUIData != null && interactionUIData.InteractionType.value == targetType.value)
                {
                    target.value = interactionUIData;
                    return;
                }
            }
            DebugMessage.LogWarning(true, this, "No interaction data found of type " + targetType.value);
        }
    }
}
