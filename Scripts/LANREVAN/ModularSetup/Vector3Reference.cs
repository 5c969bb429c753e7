/*
 * Lets a field use either a fixed Vector3 or a Vector3Variable.
 */
namespace LANREVAN.ModularSetup
{
    [System.Serializable]
    public class Vector3Reference : Reference<UnityEngine.Vector3, Vector3Variable> { }

}
