using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.GameModes.Campaign
{
    /// <summary>
    /// A campaign reference
    /// </summary>
    [System.Serializable]
    public class CampaignReference : Reference<CampaignGameMode, CampaignVariable>
    {
    }
}
