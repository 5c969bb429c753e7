/*
 * Asset holding one SpawnObject, letting UI and events pass a spawn request by reference.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.SpawnObjects
{
    [CreateAssetMenu(menuName = "ScriptableObjects/SpawnObjects/Variables/SpawnObjectVariable")]
    public class SpawnObjectVariable : Variable<SpawnObject, SpawnObjectVariable>
    {
    }
}
