/*
 * Lets a field use either a fixed Color list or a ColorRuntimeSet.
 */
using System;

namespace LANREVAN.ModularSetup
{
    [Serializable]
    public class ColorRuntimeSetReference : RuntimeSetReference<UnityEngine.Color, ColorVariable, ColorRuntimeSet> { }

}
