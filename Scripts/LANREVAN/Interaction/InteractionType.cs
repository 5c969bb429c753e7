/*
 * Empty asset type naming a kind of interaction, reached through Interaction.InteractionType.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Interaction
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Types/InteractionType")]
    public class InteractionType : Type
    {
    }
}
