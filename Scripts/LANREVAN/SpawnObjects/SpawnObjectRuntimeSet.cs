using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Switch;
using UnityEngine;

namespace LANREVAN.SpawnObjects
{
    /// <summary>
    /// "SpawnObject" RuntimeSet for holding variables in the project data connecting to "RuntimeSet"
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/SpawnObjects/RuntimeSets/SpawnObject")]
    public class SpawnObjectRuntimeSet : RuntimeSet<SpawnObject, SpawnObjectVariable, SpawnObjectRuntimeSet>{}


    /// <summary>
    /// "SpawnObject" RandomEntry used to get a random entry from a "SpawnObject" RuntimeSet.
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/SpawnObjects/Misc/GetRandomEntry")]
    public class SpawnObjectRandomEntry : RandomEntry<SpawnObject, SpawnObjectVariable, SpawnObjectRuntimeSet>{}
}
