/*
 * Empty asset type that marks one kind of interaction object.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Interaction
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Types/InteractionObjectType")]
    public class InteractionObjectType : Type
    {
    }
}
