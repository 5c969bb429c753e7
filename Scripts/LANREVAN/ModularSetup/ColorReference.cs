/*
 * Lets a field use either a fixed Color or a ColorVariable.
 */
namespace LANREVAN.ModularSetup
{
    [System.Serializable]
    public class ColorReference : Reference<UnityEngine.Color, ColorVariable> { }

}
