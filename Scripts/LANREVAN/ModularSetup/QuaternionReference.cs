/*
 * Lets a field use either a fixed Quaternion or a QuaternionVariable.
 */
namespace LANREVAN.ModularSetup
{
    [System.Serializable]
    public class QuaternionReference : Reference<UnityEngine.Quaternion, QuaternionVariable> { }

}
