/*
 * A serializable Reference over ObjectInteraction and its variable; UseInteraction keeps the use
 * entry it finds in one.
 */
using System;

namespace LANREVAN.Interaction
{
    [Serializable]
    public class ObjectInteractionReference : LANREVAN.ModularSetup.Reference<LANREVAN.Interaction.ObjectInteraction, LANREVAN.Interaction.ObjectInteractionVariable>
    {
    }
}
