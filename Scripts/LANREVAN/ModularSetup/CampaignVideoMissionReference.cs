using UnityEngine;
using LANREVAN.GameModes.Campaign;

namespace LANREVAN.ModularSetup
{
    /// <summary>
    /// A reference to a campaign video mission.
    /// </summary>
    [System.Serializable]
    public class CampaignVideoMissionReference : Reference<CampaignVideoMission, CampaignVideoMissionVariable>
    {
    }
}
