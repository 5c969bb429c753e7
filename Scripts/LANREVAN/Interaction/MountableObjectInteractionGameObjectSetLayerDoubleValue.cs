using UnityEngine;

using LANREVAN.Incidents;
using LANREVAN.ModularSetup;
using LANREVAN.Misc;

namespace LANREVAN.Interaction
{
    /// <summary>
    /// Class for defining a custom <see cref="DoubleValue{T, R}"/> for the custom type <see cref="MountableObjectInteraction"/> and <see cref="GameObjectsSetLayer"/> 
    /// <para>Use this to safe and retrieve 2 variables of this type in one environment<br>(<see cref="MountableObjectInteractionGameObjectSetLayerDoubleValue"/> don't inherit <see cref="ScriptableObject"/>)</para>
    /// <para>Used as a primary value for a <see cref="MountableObjectInteractionGameObjectSetLayerDoubleValueRuntimeSet"/></para>
    /// </summary>
    [System.Serializable]
    public class MountableObjectInteractionGameObjectSetLayerDoubleValue : DoubleValue<MountableObjectInteraction, GameObjectsSetLayer>
    {}
}
