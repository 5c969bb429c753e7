/*
 * Asset variable holding one InteractionState, which is read and written by the ObjectInteraction
 * variable methods.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Interaction
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Variables/InteractionState")]
    public class InteractionStateVariable : Variable<InteractionState, InteractionStateVariable>
    {
    }
}
