/*
 * Pairs a mission with its score inside a campaign set and decides from its unlock requirements
 * whether the mission is available.
 */
using System.Collections.Generic;
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.GameModes.Campaign
{
    /// <summary>
    /// A campaign set item.
    /// </summary>
    [System.Serializable]
    public class CampaignSetItem : ClassBase
    {
        [Header("Campaign Set Item")]
        [SerializeField] private CampaignMissionReference mission;
        /// <summary>
        /// Written alongside the mission's own score by StoreCampaignGrade; unlock checks read the
        /// mission's score, not this one.
        /// </summary>
        [Tooltip("The score for this mission")]
        [SerializeField] private FloatReference score;
        public CampaignMissionReference Mission { get { DebugMessage.Log(debug, this, $"Get mission"); return mission; } }
        public FloatReference Score { get { DebugMessage.Log(debug, this, $"Get Score Reference"); return score; } }

        [SerializeField] private List<CampaignSetItemUnlockRequirement> unlockRequirements = new List<CampaignSetItemUnlockRequirement>(); public List<CampaignSetItemUnlockRequirement> UnlockRequirements { get { DebugMessage.Log(debug, this, $"Get unlockRequirements"); return unlockRequirements; } }

        /// <summary>
        /// True only when every requirement's RequirementMet holds. It returns false at the first
        /// unmet one, and an empty list leaves the item unlocked. Example: one requirement needing
        /// 50 on a mission scored 40 makes this false.
        /// </summary>
        public bool Unlocked
        {
            get
            {
                foreach (CampaignSetItemUnlockRequirement requirement in unlockRequirements)
                {
                    if (!requirement.RequirementMet)
                    {
                        return false;
                    }
                }
                return true;
            }
        }
    }
}
