/*
 * A serializable RuntimeSetReference closed over ObjectInteraction, its variable asset and
 * ObjectInteractionRuntimeSet.
 */
using System;

namespace LANREVAN.Interaction
{
    [Serializable]
    public class ObjectInteractionRuntimeSetReference : LANREVAN.ModularSetup.RuntimeSetReference<ObjectInteraction, ObjectInteractionVariable, ObjectInteractionRuntimeSet>
    {

    }
}
