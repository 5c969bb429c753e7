/*
 * Lets a field use either a fixed Toggle list or a ToggleRuntimeSet.
 */
using System;
using UnityEngine.UI;

namespace LANREVAN.ModularSetup
{
    [Serializable]
    public class ToggleRuntimeSetReference : RuntimeSetReference<Toggle, ToggleVariable, ToggleRuntimeSet> { }

}
