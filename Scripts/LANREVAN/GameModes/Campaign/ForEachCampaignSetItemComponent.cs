using LANREVAN.GameModes.Campaign;
using LANREVAN.ModularSetup.ForEach;
using UnityEngine;
using UnityEngine.Events;

namespace LANREVAN.GameModes.Campaign
{
    /// <summary>
    /// Component to load a container CampaignSetItem component from a ForEachRuntimeSet item.
    /// Also contains a component to let a ui element interact CampaignSetItem components.
    /// </summary>
    public class ForEachCampaignSetItemComponent : ForEachRuntimeSetComponent<ForEachCampaignSetItem, CampaignSetItem, CampaignSetItemVariable, CampaignSetItemReference, CampaignSetItemRuntimeSet, CampaignSetItemRuntimeSetReference>
    {
    }
}
