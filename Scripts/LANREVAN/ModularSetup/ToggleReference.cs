/*
 * Lets a field use either a fixed Toggle or a ToggleVariable.
 */
namespace LANREVAN.ModularSetup
{
    [System.Serializable]
    public class ToggleReference : Reference<UnityEngine.UI.Toggle, ToggleVariable> { }

}
