/*
 * Component wrapper that starts and stops a ForEachGameObject loop, including over passed sets.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.ForEach
{
    public class ForEachGameObjectComponent : ForEachRuntimeSetComponent<ForEachGameObject, GameObject, GameObjectVariable, GameObjectReference, GameObjectRuntimeSet, GameObjectRuntimeSetReference>
    {
    }
}
