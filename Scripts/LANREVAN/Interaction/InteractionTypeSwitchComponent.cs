using UnityEngine;

namespace LANREVAN.Interaction
{
    /// <summary>
    /// Component with interaction type switch
    /// </summary>
    public class InteractionTypeSwitchComponent : LANREVAN.ModularSetup.Switch.SwitchComponent<InteractionType, LANREVAN.Interaction.InteractionTypeVariable, InteractionTypeReference, LANREVAN.Interaction.InteractionTypeSwitch>
    { }
}
