/*
 * Holds the list of items that make up one campaign, copies it into runtime sets and resets its
 * scores.
 */
using System.Collections.Generic;
using UnityEngine;
using LANREVAN.ModularSetup;
using LANREVAN.GameModes.Campaign;

namespace LANREVAN.GameModes.Campaign
{
    /// <summary>
    /// A campaign set containing a list of campaign missions.
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/GameModes/GameModes/Campaign/CampaignSets/CampaignSet")]
    public class CampaignSet : ScriptableObjectBase
    {
        [Header("Campaign Set")]
        [Tooltip("The campaign missions for this campaign set")]
        [SerializeField] private List<CampaignSetItem> missions = new List<CampaignSetItem>();
        /// <summary>
        /// The getter returns the live list, which StoreCampaignGrade edits through. The setter
        /// stores a copy of the given list.
        /// </summary>
        public List<CampaignSetItem> Missions
        {
            get
            {
                DebugMessage.Log(debug, this, $"Get Missions");
                return missions;
            }
            set
            {
                DebugMessage.Log(debug, this, $"Set Missions");
                missions = new List<CampaignSetItem>(value);
            }
        }

        public void GetMissions(CampaignSetItemRuntimeSet target)
        {
            DebugMessage.Log(debug, this, $"Get Missions in " + target);

            // Passes a copy, so the runtime set cannot add or remove entries here, though the
            // items themselves are shared.
            target.SetItems(new List<CampaignSetItem>(missions));
        }
        /// <summary>
        /// Reset scores
        /// </summary>
        public void ResetCampaignSet()
        {
            DebugMessage.Log(debug, this, $"Reset campaign set and mission score to 0");

            foreach (CampaignSetItem campaignSetItem in missions)
            {
                // Zeroes both scores that StoreCampaignGrade writes, so its keep-the-higher check
                // accepts any grade of 0 or more again.
                campaignSetItem.Mission.value.Score.value = campaignSetItem.Score.value = 0;
            }
        }
    }
}
