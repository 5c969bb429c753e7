/*
 * A serializable Reference closed over Interaction and InteractionVariable, so fields can hold
 * one.
 */
using System;

namespace LANREVAN.Interaction
{
    [Serializable]
    public class InteractionReference : LANREVAN.ModularSetup.Reference<Interaction, InteractionVariable>
    {
    }
}
