using UnityEngine;
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;

namespace LANREVAN.GameModes.QuickPlay
{
    /// <summary>
    /// A condition to check a quick play difficulty type.
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/GameModes/GameModes/QuickPlay/Conditions/QuickPlayDifficultyType")]
    public class QuickPlayDifficultyTypeCondition : ConditionVariable<QuickPlayDifficultyType, QuickPlayDifficultyTypeVariable>
    {
        public override bool IsMet()
        {
            // True only when both fields hold the same difficulty asset. The type carries no data
            // to compare.
            return conditionReference == conditionValue;
        }
    }
}
