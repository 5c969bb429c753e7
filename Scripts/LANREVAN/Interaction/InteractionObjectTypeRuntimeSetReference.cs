/*
 * A serializable RuntimeSetReference closed over interaction object types, their variable assets
 * and the matching InteractionObjectTypeRuntimeSet.
 */
using System;

namespace LANREVAN.Interaction
{
    [Serializable]
    public class InteractionObjectTypeRuntimeSetReference : LANREVAN.ModularSetup.RuntimeSetReference<LANREVAN.Interaction.InteractionObjectType, LANREVAN.Interaction.InteractionObjectTypeVariable, InteractionObjectTypeRuntimeSet>
    {
    }
}
