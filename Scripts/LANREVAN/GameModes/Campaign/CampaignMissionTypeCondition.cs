/*
 * Condition asset that tests whether two campaign mission type values match.
 */
using LANREVAN.GameModes.Campaign;
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;
using UnityEngine;

namespace LANREVAN.GameModes.Campaign
{
    /// <summary>
    /// Condition for mission types
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/GameModes/GameModes/Campaign/Conditions/CampaignMissionType")]
    public class CampaignMissionTypeCondition : ConditionVariable<CampaignMissionType, CampaignMissionTypeVariable>
    {
        /// <summary>
        /// True when conditionReference and conditionValue compare equal with ==. The log line
        /// evaluates the same comparison, so debug output shows exactly what is returned.
        /// </summary>
        public override bool IsMet()
        {
            DebugMessage.Log(debug, this, $"Check does {conditionReference} equals {conditionValue} = {conditionReference == conditionValue}");
            return conditionReference == conditionValue;
        }
    }
}
