/*
 * Lets a field use either a fixed Collider or a ColliderVariable.
 */
namespace LANREVAN.ModularSetup
{
    [System.Serializable]
    public class ColliderReference : Reference<UnityEngine.Collider, ColliderVariable> { }

}
