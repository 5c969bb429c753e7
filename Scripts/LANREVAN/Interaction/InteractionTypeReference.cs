/*
 * A serializable Reference closed over InteractionType and its variable; InteractionTypeSwitch
 * takes it as a type argument.
 */
using System;

namespace LANREVAN.Interaction
{
    [Serializable]
    public class InteractionTypeReference : LANREVAN.ModularSetup.Reference<LANREVAN.Interaction.InteractionType, LANREVAN.Interaction.InteractionTypeVariable>
    {
    }
}
