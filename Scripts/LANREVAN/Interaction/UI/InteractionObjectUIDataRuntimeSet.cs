/*
 * Asset-creatable runtime set of InteractionObjectUIData; GetInteractionObjectUIData searches its
 * GetItems list for an entry matching a type.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Interaction.UI
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/UI/UIData/RuntimeSets/InteractionObjectUIData")]
    public class InteractionObjectUIDataRuntimeSet : RuntimeSet<InteractionObjectUIData, InteractionObjectUIDataVariable, InteractionObjectUIDataRuntimeSet>
    {
    }
}
