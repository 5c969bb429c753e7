/*
 * Holds the editable data of one campaign mission: its title, type, incident set, score and setup
 * event. CampaignGameMode.Setup copies the incidents from campaignMissionIncidentRuntimeSet into
 * the scenario and then fires onSetup. StoreCampaignGrade raises score, unlock requirements
 * compare against it, and CampaignSet.ResetCampaignSet sets it back to 0.
 */
using LANREVAN.Incidents;
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.GameModes.Campaign
{
    /// <summary>
    /// A campaign mission.
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/GameModes/GameModes/Campaign/Missions/Mission")]
    public class CampaignMission : ScriptableObjectBase
    {
        [Header("Campaign Mission")]
        [Tooltip("The title for this mission")]
        [SerializeField] protected StringReference title; public StringReference Title { get { DebugMessage.Log(debug, this, "Get Title Reference"); return title; } }
        [Tooltip("The type for this mission")]
        [SerializeField] protected CampaignMissionTypeReference missionType;
        public CampaignMissionTypeReference MissionType { get { DebugMessage.Log(debug, this, "Get missionType"); return missionType; } }
        [Tooltip("Runtime set for the incidents in this mission")]
        [SerializeField] protected IncidentRuntimeSet campaignMissionIncidentRuntimeSet; public IncidentRuntimeSet CampaignMissionIncidentRuntimeSet { get { DebugMessage.Log(debug, this, "Get campaignMissionIncidentRuntimeSet"); return campaignMissionIncidentRuntimeSet; } }
        /// <summary>
        /// Only raised by StoreCampaignGrade, which ignores grades below the stored value, so this
        /// keeps the best grade until a reset.
        /// </summary>
        [Tooltip("The score for this mission")]
        [SerializeField] protected FloatReference score; public FloatReference Score { get { DebugMessage.Log(debug, this, "Get Score"); return score; } }

        [Space]
        [SerializeField] protected UnityEvent onSetup; public UnityEvent OnSetup { get { DebugMessage.Log(debug, this, "Get onSetup"); return onSetup; } }
    }
}
