using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.GameModes.Campaign
{
    /// <summary>
    /// A container for CampaignSetItem
    /// </summary>
    public class CampaignSetItemContainer : Container<CampaignSetItem, CampaignSetItemVariable, CampaignSetItemReference>
    {
    }
}
