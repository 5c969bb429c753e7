/*
 * Searches a general UIData runtime set for the first ObjectInteractionUIData whose object type
 * and interaction type both equal the configured ones, and writes it into the variable passed in.
 * Items of other types fail the cast and are skipped, and if none matches the target keeps its old
 * value.
 */
using LANREVAN.ModularSetup;
using LANREVAN.UI;
using UnityEngine;

namespace LANREVAN.Interaction.UI
{
    public class GetObjectInteractionUIDataByType : MonoBehaviourBase
    {
        [Header("Get Object Interacton UIData By Type")]
        [SerializeField]
        private UIDataRuntimeSet targetRuntimeSet;
        [SerializeField]
        private InteractionObjectTypeReference targetObjectType;
        [SerializeField]
        private InteractionTypeReference targetInteractionType;

        public void GetObjectInteractionUIData(ObjectInteractionUIDataVariable target)
        {
            DebugMessage.Log(debug, this, "Get Interaction UI Data in " + target);
            foreach (var item in targetRuntimeSet.GetItems())
            {
                var currentUIData = item as ObjectInteractionUIData;
                // Both tests must hold, so an entry with the right object type but a different
                // interaction type is passed over.
                if (currentUIData != null && currentUIData.objectType.value == targetObjectType.value && currentUIData.InteractionType.value == targetInteractionType.value)
                {
                    target.value = currentUIData;
                    return;
                }
            }
            DebugMessage.LogWarning(debug, this, "No object interaction data found of type " + targetObjectType.value);
        }
    }
}
