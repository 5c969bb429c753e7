using LANREVAN.ModularSetup.ForEach;

namespace LANREVAN.GameModes.Campaign
{
    /// <summary>
    /// A For each for campaign set items.
    /// The RuntimeSet type is not neccesary, but usefull to keep the creating menu tidy.
    /// </summary>
    [System.Serializable]
    public class ForEachCampaignSetItem : ForEachRuntimeSet<CampaignSetItem, CampaignSetItemVariable, CampaignSetItemReference, CampaignSetItemRuntimeSet, CampaignSetItemRuntimeSetReference>
    {
    }
}
