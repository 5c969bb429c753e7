/*
 * Holds one unlock requirement and copies into target assets whether it is met, the mission it
 * refers to and its minimum score. The getters read the held value directly without a try/catch,
 * so a missing requirement or nested reference throws to the caller.
 */
using UnityEngine;
using LANREVAN.ModularSetup;

namespace LANREVAN.GameModes.Campaign
{
    [CreateAssetMenu(menuName = "ScriptableObjects/GameModes/GameModes/Campaign/Variables/CampaignUnlockRequirement")]
    public class CampaignUnlockRequirementVariable : Variable<CampaignSetItemUnlockRequirement, CampaignUnlockRequirementVariable>
    {
        public void GetRequirementMet(BoolVariable target)
        {
            DebugMessage.Log(debug, this, $"Get Requirement Met in {target}");
            target.value = value.RequirementMet;
        }
        public void GetRequirementMission(CampaignMissionVariable target)
        {
            DebugMessage.Log(debug, this, $"Get Requirement Mission in {target}");
            target.value = value.Mission.value;
        }

        public void GetRequirementScore(FloatVariable target)
        {
            DebugMessage.Log(debug, this, $"Get Requirement Score in {target}");
            // Writes the requirement's threshold, MinMissionScore, not the score a mission
            // achieved.
            target.value = this.value.MinMissionScore.value;
        }

    }
}
