/*
 * Index-based add, set and get component bound to GameObject runtime sets.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{

    public class GameObjectRuntimeSetAtIndex : RuntimeSetAtIndex<GameObject, GameObjectReference, GameObjectVariable, GameObjectRuntimeSet> { }
}
