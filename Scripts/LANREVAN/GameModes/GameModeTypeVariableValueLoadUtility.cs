/*
 * Binds the generic SOVariableValueLoadUtility to GameModeType, its variable, runtime set and
 * runtime set reference types without adding members, and the menu entry lets it be created as an
 * asset.
 */
using LANREVAN.ModularSetup;
using LANREVAN.SaveLoad;
using UnityEngine;

namespace LANREVAN.GameModes
{
    [CreateAssetMenu(menuName = "ScriptableObjects/GameModes/SaveLoad/LoadUtilities/GameModeTypeVariableValue")]
    public class GameModeTypeVariableValueLoadUtility : SOVariableValueLoadUtility<GameModeType, GameModeTypeVariable, GameModeTypeRuntimeSet, GameModeTypeRuntimeSetReference>
    {
    }
}
