/*
 * A serializable Reference closed over InteractionState and its variable asset type, so it can be
 * used as a field.
 */
using System;

namespace LANREVAN.Interaction
{
    [Serializable]
    public class InteractionStateReference : LANREVAN.ModularSetup.Reference<LANREVAN.Interaction.InteractionState, LANREVAN.Interaction.InteractionStateVariable>
    {
    }
}
