/*
 * Concrete runtime set asset for Transform components, built on the component runtime set.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/RuntimeSet/Transform", order = -99)]
    public class TransformRuntimeSet : ComponentRuntimeSet<Transform, TransformVariable, TransformRuntimeSet> { }
}
