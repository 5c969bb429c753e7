/*
 * A campaign mission that also carries a video clip reference. It keeps all CampaignMission data
 * and adds no behaviour here, so setup and scoring work the same.
 */
using UnityEngine;
using LANREVAN.ModularSetup;

namespace LANREVAN.GameModes.Campaign
{
    /// <summary>
    /// Campaign mission with videoclip.
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/GameModes/GameModes/Campaign/Missions/VideoMission")]
    public class CampaignVideoMission : CampaignMission
    {
        [Header("Campaign Video Mission")]
        [SerializeField] protected VideoClipReference campaignMissionVideoClip; public VideoClipReference CampaignMissionVideoClip { get { DebugMessage.Log(debug, this, $"Get campaignMissionVideoClip"); return campaignMissionVideoClip; } }
    }
}
