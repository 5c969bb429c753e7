using UnityEngine;
using LANREVAN.GameModes.Campaign;

namespace LANREVAN.ModularSetup
{
    /// <summary>
    /// A reference to a campaign mission.
    /// </summary>
    [System.Serializable]
    public class CampaignMissionReference : Reference<CampaignMission, CampaignMissionVariable>
    {
    }
}
