/*
 * Variable asset holding a RayCastObjectInteraction, reusing the ObjectInteractionVariableBase
 * members with that narrower component type.
 */
using UnityEngine;

namespace LANREVAN.Interaction
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Variables/RayCastObjectInteraction")]
    public class RayCastObjectInteractionVariable : ObjectInteractionVariableBase<RayCastObjectInteraction, RayCastObjectInteractionVariable>
    {
    }
}
