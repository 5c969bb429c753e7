/*
 * Asset type holding a SceneAreas value through the shared Variable base, creatable from Unity's
 * Create asset menu.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.SpawnObjects
{
    [CreateAssetMenu(menuName = "ScriptableObjects/SpawnObjects/Variables/SceneAreas")]
    public class SceneAreasVariable : Variable<SceneAreas, SceneAreasVariable>
    {
    }
}
