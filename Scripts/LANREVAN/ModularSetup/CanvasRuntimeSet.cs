/*
 * Concrete runtime set asset for Canvas components, created from the ScriptableObjects asset menu.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/RuntimeSet/Canvas", order = -99)]
    public class CanvasRuntimeSet : ComponentRuntimeSet<Canvas, CanvasVariable, CanvasRuntimeSet> { }
}
