/*
 * Binds the generic SOVariableValueSaveUtility to GameModeType and GameModeTypeVariable without
 * adding members, and the menu entry lets it be created as an asset.
 */
using LANREVAN.SaveLoad;
using UnityEngine;

namespace LANREVAN.GameModes
{
    [CreateAssetMenu(menuName = "ScriptableObjects/GameModes/SaveUtilities/GameModeTypeSoVariableValue")]
    public class GameModeTypeSOVariableValueSaveUtility : SOVariableValueSaveUtility<GameModeType, GameModeTypeVariable>
    {
    }
}
