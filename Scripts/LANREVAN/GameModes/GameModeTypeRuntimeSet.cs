/*
 * Asset type for a runtime set of GameModeType items, created from the asset menu.
 */
using UnityEngine;
using LANREVAN.ModularSetup;

namespace LANREVAN.GameModes
{
    [CreateAssetMenu(menuName = "ScriptableObjects/GameModes/RuntimeSets/GameModeType")]
    public class GameModeTypeRuntimeSet : RuntimeSet<GameModeType, GameModeTypeVariable, GameModeTypeRuntimeSet> { }
}
