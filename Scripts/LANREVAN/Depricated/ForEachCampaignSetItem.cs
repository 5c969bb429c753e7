using LANREVAN.GameModes.Campaign;

namespace LANREVAN.Depricated
{
    /// <summary>
    /// A For each for campaign set items.
    /// The RuntimeSet type is not neccesary, but usefull to keep the creating menu tidy.
    /// </summary>
    public class ForEachCampaignSetItem : ForEachRuntimeSet<CampaignSetItem, CampaignSetItemVariable, CampaignSetItemReference, CampaignSetItemRuntimeSet>
    {
    }
}
