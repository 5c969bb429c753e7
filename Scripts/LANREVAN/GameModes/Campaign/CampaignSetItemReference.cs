using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.GameModes.Campaign
{
    /// <summary>
    /// A reference to a campaign set item
    /// </summary>
    [System.Serializable]
    public class CampaignSetItemReference : Reference<CampaignSetItem, CampaignSetItemVariable>
    {
    }
}
