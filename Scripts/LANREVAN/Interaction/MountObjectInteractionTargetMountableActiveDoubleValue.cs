using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Interaction
{
    /// <summary>
    /// Custom <see cref="DoubleValue{T, R}"/> for <see cref="MountObjectInteraction"/> and <see cref="TargetMountableActive"/>
    /// <para>Used as a primary value for a <see cref="MountObjectInteractionTargetMountableActiveDoubleValueRuntimeSet"/></para>
    /// </summary>
    [System.Serializable]
    public class MountObjectInteractionTargetMountableActiveDoubleValue : DoubleValue<MountObjectInteraction, TargetMountableActive>
    { 
    }
}
