/*
 * Iterates a game object runtime set and adds nothing to the generic loop.
 */
using UnityEngine;
using LANREVAN.ModularSetup;
namespace LANREVAN.Depricated
{
    public class ForEachGameObject : ForEachRuntimeSet<GameObject, GameObjectVariable, GameObjectReference, GameObjectRuntimeSet>
    {

    }
}
