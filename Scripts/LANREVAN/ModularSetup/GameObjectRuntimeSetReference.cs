/*
 * Lets a field use either a fixed GameObject list or a GameObjectRuntimeSet.
 */
using System;

namespace LANREVAN.ModularSetup
{
    [Serializable]
    public class GameObjectRuntimeSetReference : RuntimeSetReference<UnityEngine.GameObject, GameObjectVariable, GameObjectRuntimeSet> { }

}
