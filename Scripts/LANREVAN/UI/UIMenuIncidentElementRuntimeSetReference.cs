/*
 * Serializable reference type tying UIMenuIncidentElement to its variable and runtime-set types.
 */
using LANREVAN.ModularSetup;

namespace LANREVAN.UI
{
    [System.Serializable] public class UIMenuIncidentElementRuntimeSetReference : RuntimeSetReference<UIMenuIncidentElement, UIMenuIncidentElementVariable, UIMenuIncidentElementRuntimeSet> { }
}
