/*
 * SwitchSO closed over InteractionType, its variable, InteractionTypeReference and
 * InteractionTypeSwitch, so an InteractionType switch can be made as an asset from the create
 * menu.
 */
using UnityEngine;

namespace LANREVAN.Interaction
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Switches/InteractionType")]
    public class InteractionTypeSwitchSO : LANREVAN.ModularSetup.Switch.SwitchSO<InteractionType, LANREVAN.Interaction.InteractionTypeVariable, InteractionTypeReference, LANREVAN.Interaction.InteractionTypeSwitch> 
    { }
}
