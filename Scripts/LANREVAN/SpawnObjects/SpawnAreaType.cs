/*
 * Marker asset type for spawn areas, matched by identity against a SpawnObject's SpawnAreaTypes.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.SpawnObjects
{
    [CreateAssetMenu(menuName = "ScriptableObjects/SpawnObjects/Types/SpawnArea")]
    public class SpawnAreaType : Type
    {
    }
}
