using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.GameModes.QuickPlay
{
    /// <summary>
    /// Reference to the quick play difficulty types
    /// </summary>
    [System.Serializable]
    public class QuickPlayDifficultyTypeReference : Reference<QuickPlayDifficultyType, QuickPlayDifficultyTypeVariable>
    {
    }
}
