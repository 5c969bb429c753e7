/*
 * Lets a field use either a fixed Light or a LightVariable.
 */
namespace LANREVAN.ModularSetup
{
    [System.Serializable]
    public class LightReference : Reference<UnityEngine.Light, LightVariable> { }

}
