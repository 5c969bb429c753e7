using UnityEngine;
using LANREVAN.ModularSetup;

namespace LANREVAN.GameModes.QuickPlay
{
    /// <summary>
    /// A scriptableobject to reference or asign difficulty types
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/GameModes/GameModes/QuickPlay/Variables/DifficultyType")]
    public class QuickPlayDifficultyTypeVariable : Variable<QuickPlayDifficultyType, QuickPlayDifficultyTypeVariable>
    {
    }
}
