using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Interaction
{
    /// <summary>
    /// Reference extension for a <see cref="MountObjectInteractionTargetMountableActiveDoubleValue"/>
    /// </summary>
    public class MountObjectInteractionTargetMountableActiveDoubleValueReference : Reference<MountObjectInteractionTargetMountableActiveDoubleValue, MountObjectInteractionTargetMountableActiveDoubleValueVariable>
    {
    }
}
