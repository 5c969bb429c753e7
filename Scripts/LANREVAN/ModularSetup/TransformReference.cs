/*
 * Lets a field use either a fixed Transform or a TransformVariable.
 */
namespace LANREVAN.ModularSetup
{
    [System.Serializable]
    public class TransformReference : Reference<UnityEngine.Transform, TransformVariable> { }

}
