using LANREVAN.ModularSetup;
using LANREVAN.Misc;
using UnityEngine;

namespace LANREVAN.Interaction
{
    /// <summary>
    /// Variable extension for <see cref="MountableObjectInteractionGameObjectSetLayerDoubleValue"/>
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Mount/Variable/" + nameof(MountableObjectInteractionGameObjectSetLayerDoubleValueVariable))]
    public class MountableObjectInteractionGameObjectSetLayerDoubleValueVariable : Variable<MountableObjectInteractionGameObjectSetLayerDoubleValue, MountableObjectInteractionGameObjectSetLayerDoubleValueVariable>
    {}
}
