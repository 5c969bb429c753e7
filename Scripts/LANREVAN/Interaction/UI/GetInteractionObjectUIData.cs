/*
 * Looks up the InteractionObjectUIData whose object type equals a configured type and stores it in
 * a UIData reference. GetUIData takes the runtime set's items and the target type's current value,
 * passes them to GetData for a linear first-match search, and writes back whatever it returns,
 * including null.
 */
using LANREVAN.ModularSetup;
using LANREVAN.UI;
using System;
using UnityEngine;

namespace LANREVAN.Interaction.UI
{
    public class GetInteractionObjectUIData : MonoBehaviourBase
    {
        [Header("Get Interaction Object UIData")]
        [SerializeField]
        private InteractionObjectUIDataRuntimeSet interactionObjectsUIDatas;
        [SerializeField]
        private InteractionObjectTypeReference targetInteractionObjectType;
        [SerializeField]
        private InteractionObjectUIDataReference targetInteractionObjectUIData;

        [Obsolete("Not called in projects")]
        public void GetUIDataFromSet(UIDataRuntimeSet target)
        {
            DebugMessage.Log(debug, this, "Get InteractionObjectUIData from " + target);
        }

        public void GetUIData()
        {
            // When the search finds nothing, null is written here, so an earlier match is cleared.
            targetInteractionObjectUIData.value = GetData(interactionObjectsUIDatas.GetItems(), targetInteractionObjectType.value);
        }

        private InteractionObjectUIData GetData(System.Collections.Generic.List<InteractionObjectUIData> items, InteractionObjectType type)
        {
            DebugMessage.Log(debug, this, "Get Interaction Object UI Data for object with type [" + type + "]");
            foreach (var uiData in items)
            {
                // The Unity Object bool check skips null or destroyed entries, and if several
                // entries share a type, the first in list order wins.
                if (uiData && uiData.InteractionObjectType.value == type)
                {
                    DebugMessage.Log(debug, this, $"Found correct UI data [{uiData}] for type [{type}]");
                    return uiData;
                }
            }
            // Passes true in place of the debug field.
            DebugMessage.LogWarning(true, this, "Interaction Object UI Data not found for object with type [" + type + "]");
            return null;
        }
    }
}
