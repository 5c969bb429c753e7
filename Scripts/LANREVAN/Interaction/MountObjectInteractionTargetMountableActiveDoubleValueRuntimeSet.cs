using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Interaction
{
    /// <summary>
    /// Runtime set for <see cref="MountObjectInteractionTargetMountableActiveDoubleValue"/>
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/RuntimeSet/" + nameof(MountObjectInteractionTargetMountableActiveDoubleValueRuntimeSet))]
    public class MountObjectInteractionTargetMountableActiveDoubleValueRuntimeSet : DoubleValueRuntimeSet<MountObjectInteractionTargetMountableActiveDoubleValue, MountObjectInteractionTargetMountableActiveDoubleValueVariable, MountObjectInteractionTargetMountableActiveDoubleValueReference,
        MountObjectInteractionTargetMountableActiveDoubleValueRuntimeSet, MountObjectInteraction, MountObjectInteractionVariable, TargetMountableActive, TargetMountableActiveVariable>
    {
    }
}
