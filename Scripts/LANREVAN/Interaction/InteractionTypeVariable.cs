/*
 * Asset variable holding one InteractionType, which InteractionVariable.GetType fills.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Interaction
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Variables/InteractionType")]
    public class InteractionTypeVariable : Variable<InteractionType, InteractionTypeVariable>
    {
    }
}
