/*
 * A serializable Reference closed over InteractionObjectType and its variable type, so it can be
 * used as a serialized field.
 */
using System;

namespace LANREVAN.Interaction
{
    [Serializable]
    public class InteractionObjectTypeReference : LANREVAN.ModularSetup.Reference<InteractionObjectType, LANREVAN.Interaction.InteractionObjectTypeVariable>
    {
    }
}
