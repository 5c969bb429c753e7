using UnityEngine;

using LANREVAN.ModularSetup;
using LANREVAN.Misc;

namespace LANREVAN.Interaction
{
    /// <summary>
    /// <para>Stub class only for generating <see cref="MountableObjectInteractionGameObjectSetLayerDoubleValueVariable"/>, <see cref="MountableObjectInteractionGameObjectSetLayerDoubleValueReference"/>, <see cref="MountableObjectInteractionGameObjectSetLayerDoubleValueRuntimeSet"/> in same namespace</para>
    /// </summary>
    public class MountableObjectInteractionVariableStub : Variable<MountableObjectInteraction, MountableObjectInteractionVariableStub>
    { }
}
