/*
 * Asset holding one SpawnLocation through the shared Variable base, creatable from Unity's Create
 * asset menu.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.SpawnObjects
{
    [CreateAssetMenu(menuName = "ScriptableObjects/SpawnObjects/Variables/SpawnLocation")]
    public class SpawnLocationVariable : Variable<SpawnLocation, SpawnLocationVariable>
    {
    }
}
