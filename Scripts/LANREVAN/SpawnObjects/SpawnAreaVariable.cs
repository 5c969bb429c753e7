/*
 * Asset holding one SpawnArea, which can be set from a scene object: GetComponentInParent finds
 * the nearest SpawnArea on that object or its ancestors, and an error is logged when none exists.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.SpawnObjects
{
    [CreateAssetMenu(menuName = "ScriptableObjects/SpawnObjects/Variables/SpawnAreaVariable")]
    public class SpawnAreaVariable : Variable<SpawnArea, SpawnAreaVariable>
    {
    
        public void SetValueToObjectSpawnArea(TransformVariable target)
        {
            // Unwraps the TransformVariable and runs the lookup on its current transform.
            SetValueToObjectSpawnArea(target.value);
        }
        public void SetValueToObjectSpawnArea(Transform @object)
        {
            DebugMessage.Log(debug,this,$"Get Spawn Area for {@object.gameObject}");
            // GetComponentInParent checks the object itself first, then each parent upward. The
            // result is always assigned, so a failed lookup overwrites any earlier area with null.
            value = @object.GetComponentInParent<SpawnArea>();
            if (value == null)
            {
                DebugMessage.LogError(true, this, $"No Room Found");
            }
        }
    }
}
