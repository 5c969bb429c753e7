/*
 * Declares an asset-menu-creatable ScriptableObject variable holding a
 * MountObjectInteractionTargetMountableActiveDoubleValue; everything it does comes from the
 * generic Variable base.
 */
namespace LANREVAN.Interaction
{
    using LANREVAN.ModularSetup;

    using UnityEngine;

    [CreateAssetMenu(menuName ="ScriptableObjects/Interaction/Variable/" + nameof(MountObjectInteractionTargetMountableActiveDoubleValueVariable))]
    public class MountObjectInteractionTargetMountableActiveDoubleValueVariable : Variable<MountObjectInteractionTargetMountableActiveDoubleValue, MountObjectInteractionTargetMountableActiveDoubleValueVariable>
    {
    }
}
