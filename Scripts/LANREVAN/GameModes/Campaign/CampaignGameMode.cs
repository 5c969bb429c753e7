using LANREVAN.Incidents;
using LANREVAN.ModularSetup;
using UnityEngine;
using UnityEngine.Video;

namespace LANREVAN.GameModes.Campaign
{
    /// <summary>
    /// The game mode of campaign.
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/GameModes/GameModes/Campaign/Campaign GameMode")]
    public class CampaignGameMode : GameMode
    {
        /// <summary>
        /// The mission that Setup loads and StoreCampaignGrade writes to. It must be assigned
        /// before either is called.
        /// </summary>
        [Header("Campaign Game Mode")]
        [SerializeField] private CampaignMissionReference currentCampaignMission;
        [SerializeField] protected CampaignSetReference campaignSet; public CampaignSetReference CampaignSet { get { DebugMessage.Log(debug, this, $"Get campaignSet"); return campaignSet; } }

        /// <summary>
        /// Setup the scenario for campaign.
        /// </summary>
        public override void Setup()
        {
            DebugMessage.Log(debug, this, $"Setup");
            CurrentScenarioIncidentRuntimeSet.Clear();

            // Any exception while copying is logged as a missing set. Items already added stay in
            // the scenario.
            try
            {
                foreach (Incident item in currentCampaignMission.value.CampaignMissionIncidentRuntimeSet.GetItems())
                {
                    CurrentScenarioIncidentRuntimeSet.Add(item);
                }
            }
            catch
            {
                DebugMessage.LogWarning(true, this, "No runtimeset assigned");
            }

            // An empty scenario is only reported as an error; the mission's setup event still
            // fires.
            if (CurrentScenarioIncidentRuntimeSet.value.Count == 0)
                DebugMessage.LogError(true, this, $"No incidents added to the incident runtimeset");

            // Raised after the scenario is filled, so listeners see this mission's incidents.
            currentCampaignMission.value.OnSetup.OnInvoke(this);
        }
        /// <summary>
        /// Store a new score for the playing campaign mission.
        /// Handy fixed variable reference input but for latest version, also add a parameter version.
        /// <para/> Stores the current score in both missionscore and the mission in the campaign set.
        /// </summary>
        public void StoreCampaignGrade(FloatVariable grade)
        {
            StoreCampaignGrade(grade.value);
        }

        /// <summary>
        /// Store a new score for the playing campaign mission.
        /// <para/> Stores the current score in both missionscore and the mission in the campaign set.
        /// </summary>
        public void StoreCampaignGrade(float grade)
        {
            DebugMessage.Log(debug, this, $"Save");
            // Keeps the best grade; an equal grade is written again. Example: with a best of 70, a
            // new 65 is ignored and a new 80 replaces it.
            if (grade < currentCampaignMission.value.Score.value)
            {
                DebugMessage.Log(debug, this, $"Grade is lower than previous grade, keeping previous grade");
                return;
            }
            // The mission's own score is written before the campaign set is searched, so it
            // changes even if the mission is missing from the set.
            currentCampaignMission.value.Score.value = grade;

            foreach (CampaignSetItem item in campaignSet.value.Missions)
            {
                // Only the first set item holding this mission is updated.
                if (item.Mission.value == currentCampaignMission.value)
                {
                    item.Score.value = grade;
                    return;
                }
            }
            DebugMessage.LogError(true, this, $"Cant save to campaignSet, mission not found");
        }
    }
}
