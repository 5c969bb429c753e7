/*
 * Binds the list-adding component to GameObject items and their runtime set.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    public class AddGameObjectListToRuntimeSet : AddListToRuntimeSet<GameObject, GameObjectVariable, GameObjectRuntimeSet> { }
}
