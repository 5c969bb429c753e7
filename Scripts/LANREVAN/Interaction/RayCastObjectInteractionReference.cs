/*
 * A serializable Reference closed over RayCastObjectInteraction and its variable asset type.
 */
using System;

namespace LANREVAN.Interaction
{
    [Serializable]
    public class RayCastObjectInteractionReference : LANREVAN.ModularSetup.Reference<RayCastObjectInteraction, RayCastObjectInteractionVariable>
    {
    }
}
