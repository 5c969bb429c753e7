using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Interaction
{
    /// <summary>
    /// Reference extension for a <see cref="MountObjectInteractionTargetMountableActiveDoubleValue"/>
    /// </summary>
    [System.Serializable]
    public class MountObjectInteractionTargetMountableActiveDoubleValueReference : Reference<MountObjectInteractionTargetMountableActiveDoubleValue, MountObjectInteractionTargetMountableActiveDoubleValueVariable>
    {
    }
}
