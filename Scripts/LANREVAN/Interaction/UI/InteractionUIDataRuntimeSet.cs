/*
 * Asset-creatable runtime set of InteractionUIData, specialized from the generic RuntimeSet with
 * its item, variable and own types.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Interaction.UI
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/UI/UIData/RuntimeSets/InteractionUIData")]
    public class InteractionUIDataRuntimeSet : RuntimeSet<InteractionUIData, InteractionUIDataVariable, InteractionUIDataRuntimeSet>
    {
    }
}
