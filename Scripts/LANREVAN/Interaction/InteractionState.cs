/*
 * Empty asset type naming one state an object interaction can be in.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Interaction
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Types/InteractionState")]
    public class InteractionState : Type
    {
    }
}
