/*
 * Asset-creatable runtime set holding ObjectInteractionUIData, built from the generic RuntimeSet
 * with its item, variable and own types.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Interaction.UI
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/UI/UIData/RuntimeSets/ObjectInteractionUIData")]
    public class ObjectInteractionUIDataRuntimeSet : RuntimeSet<ObjectInteractionUIData, ObjectInteractionUIDataVariable, ObjectInteractionUIDataRuntimeSet>
    {
    }
}
