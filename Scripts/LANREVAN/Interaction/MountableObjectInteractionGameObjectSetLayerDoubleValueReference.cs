using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Interaction
{
    /// <summary>
    /// Reference extension for a <see cref="MountableObjectInteractionGameObjectSetLayerDoubleValue"/>
    /// </summary>
    [System.Serializable]
    public class MountableObjectInteractionGameObjectSetLayerDoubleValueReference : Reference<MountableObjectInteractionGameObjectSetLayerDoubleValue, MountableObjectInteractionGameObjectSetLayerDoubleValueVariable>
    {}
}
