using System;

namespace LANREVAN.Interaction
{
    /// <summary>
    /// Switch on InteractionType
    /// </summary>
    [Serializable]
    public class InteractionTypeSwitch : LANREVAN.ModularSetup.Switch.Switch<LANREVAN.Interaction.InteractionType, LANREVAN.Interaction.InteractionTypeVariable, InteractionTypeReference>
    { }
}
