using LANREVAN.GameModes.Campaign;

namespace LANREVAN.Depricated
{
    /// <summary>
    /// A For each for campaign set items unlock requirements.
    /// The RuntimeSet type is not neccesary, but usefull to keep the creating menu tidy.
    /// </summary>
    public class ForEachCampaignUnlockRequirement : ForEachRuntimeSet<CampaignSetItemUnlockRequirement, CampaignUnlockRequirementVariable, CampaignUnlockRequirementReference, CampaignUnlockRequirementRuntimeSet>
    {
    }
}
