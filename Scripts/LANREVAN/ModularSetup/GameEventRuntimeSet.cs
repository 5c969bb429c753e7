/*
 * Concrete runtime set asset holding GameEvent assets, created from the asset menu.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/RuntimeSet/GameEvent")]
    public class GameEventRuntimeSet : RuntimeSet<GameEvent, GameEventVariable, GameEventRuntimeSet> { }
}
