/*
 * Runs the runtime set loop over GameObject items, variables and references.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.ForEach
{
    [System.Serializable]
    public class ForEachGameObject : ForEachRuntimeSet<GameObject, GameObjectVariable, GameObjectReference, GameObjectRuntimeSet, GameObjectRuntimeSetReference>
    {
    }
}
