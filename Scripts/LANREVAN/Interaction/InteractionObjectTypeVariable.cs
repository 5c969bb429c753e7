/*
 * Asset variable holding one InteractionObjectType value, with its behaviour inherited from the
 * generic Variable base.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Interaction
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Variables/InteractionObjectType")]
    public class InteractionObjectTypeVariable : Variable<InteractionObjectType, InteractionObjectTypeVariable>
    {
    }
}
