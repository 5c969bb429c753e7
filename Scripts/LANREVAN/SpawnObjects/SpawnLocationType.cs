/*
 * Marker asset type for spawn locations, matched by identity against a SpawnObject's
 * SpawnLocationTypes.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.SpawnObjects
{
    [CreateAssetMenu(menuName = "ScriptableObjects/SpawnObjects/Types/SpawnLocation")]
    public class SpawnLocationType : Type
    {
    }
}
