using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Switch;
using UnityEngine;

namespace LANREVAN.SpawnObjects
{
    /// <summary>
    /// "SpawnArea" RuntimeSet for holding variables in the project data connecting to "RuntimeSet"
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/SpawnObjects/RuntimeSets/SpawnArea")]
    public class SpawnAreaRuntimeSet : RuntimeSet<SpawnArea, SpawnAreaVariable, SpawnAreaRuntimeSet>{}
    
    /// <summary>
    /// "SpawnLocation" RuntimeSet for holding variables in the project data connecting to "RuntimeSet"
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/SpawnObjects/RuntimeSets/SpawnLocation")]
    public class SpawnLocationRuntimeSet : RuntimeSet<SpawnLocation, SpawnLocationVariable, SpawnLocationRuntimeSet>{}
    
    /// <summary>
    /// "SpawnLocationType" RuntimeSet for holding variables in the project data connecting to "RuntimeSet"
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/SpawnObjects/RuntimeSets/SpawnLocationType")]
    public class SpawnLocationTypeRuntimeSet : RuntimeSet<SpawnLocationType, SpawnLocationTypeVariable, SpawnLocationTypeRuntimeSet>{}
}
