using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.GameModes.Campaign
{
    /// <summary>
    /// A reference to a campaign mission type.
    /// </summary>
    [System.Serializable]
    public class CampaignMissionTypeReference : Reference<CampaignMissionType, CampaignMissionTypeVariable>
    {
    }
}
