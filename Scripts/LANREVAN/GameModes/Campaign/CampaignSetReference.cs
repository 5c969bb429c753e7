using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.GameModes.Campaign
{
    /// <summary>
    /// A campaignset reference
    /// </summary>
    [System.Serializable]
    public class CampaignSetReference : Reference<CampaignSet, CampaignSetVariable>
    {
    }
}
