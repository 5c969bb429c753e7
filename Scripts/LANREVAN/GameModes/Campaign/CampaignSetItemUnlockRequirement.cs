/*
 * One unlock condition: a referenced mission must reach a minimum score.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.GameModes.Campaign
{
    /// <summary>
    /// A requirement that needs to be met in order to unlock a campaign mission
    /// </summary>
    [System.Serializable]
    public class CampaignSetItemUnlockRequirement : ClassBase
    {
        [Header("Campaign Set Item Unlock Requirement")]
        [SerializeField] protected CampaignMissionReference mission; public CampaignMissionReference Mission { get { DebugMessage.Log(debug, this, $"Get mission"); return mission; } }
        [SerializeField] protected FloatReference minMissionScore; public FloatReference MinMissionScore { get { DebugMessage.Log(debug, this, $"Get minMissionScore"); return minMissionScore; } }

        public bool RequirementMet
        {
            get
            {
                // Inclusive check on the mission's own score rather than a set item's score. With
                // a minimum of 50, a score of exactly 50 meets it.
                return mission.value.Score.value >= minMissionScore.value;
            }
        }
    }
}
