/*
 * A serializable Reference closed over InteractionObject and its variable asset type, so it can be
 * used as a serialized field.
 */
using System;

namespace LANREVAN.Interaction
{
    [Serializable] public class InteractionObjectReference : LANREVAN.ModularSetup.Reference<LANREVAN.Interaction.InteractionObject, LANREVAN.Interaction.InteractionObjectVariable> { }
}
