using UnityEngine;

namespace LANREVAN.Interaction
{
    /// <summary>
    /// Runtime set of all interaction objecttype
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/RuntimeSets/InteractionObjectType")]
    public class InteractionObjectTypeRuntimeSet : LANREVAN.ModularSetup.RuntimeSet<InteractionObjectType, InteractionObjectTypeVariable, InteractionObjectTypeRuntimeSet>
    {
    }
}
