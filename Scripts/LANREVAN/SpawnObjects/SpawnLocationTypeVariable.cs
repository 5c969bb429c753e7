/*
 * Asset holding one SpawnLocationType through the shared Variable base, creatable from Unity's
 * Create asset menu.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.SpawnObjects
{
    [CreateAssetMenu(menuName = "ScriptableObjects/SpawnObjects/Variables/SpawnLocationType")]
    public class SpawnLocationTypeVariable : Variable<SpawnLocationType, SpawnLocationTypeVariable>
    {
    }
}
