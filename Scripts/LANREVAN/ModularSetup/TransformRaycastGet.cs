using UnityEngine;

namespace LANREVAN.ModularSetup
{
    /// <summary>
    /// Asset that raycasts and writes the Transform it hits into a reference.
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/Misc/RaycastGet/Transform")]
    public class TransformRaycastGet : RaycastGet<Transform, TransformVariable, TransformReference> { }
}
