using UnityEngine;

namespace LANREVAN.Interaction
{
    /// <summary>
    /// Runtime set of all interaction Objects
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/RuntimeSets/InteractionObject")]
    public class InteractionObjectRuntimeSet : LANREVAN.ModularSetup.RuntimeSet<InteractionObject, InteractionObjectVariable, InteractionObjectRuntimeSet>
    {
    }
}
