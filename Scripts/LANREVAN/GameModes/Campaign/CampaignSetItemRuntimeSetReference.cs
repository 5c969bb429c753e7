using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.GameModes.Campaign
{
    /// <summary>
    /// A RuntimeSetReference of CampaignSetItems
    /// </summary>
    [System.Serializable]
    public class CampaignSetItemRuntimeSetReference : RuntimeSetReference<CampaignSetItem, CampaignSetItemVariable, CampaignSetItemRuntimeSet>
    {
    }
}
