using UnityEngine;
using LANREVAN.ModularSetup;

namespace LANREVAN.GameModes
{
    /// <summary>
    /// A scriptableobject to reference or asign game modes
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/GameModes/Variables/GameModeType")]
    public class GameModeTypeVariable : Variable<GameModeType, GameModeTypeVariable>
    {
    }
}
