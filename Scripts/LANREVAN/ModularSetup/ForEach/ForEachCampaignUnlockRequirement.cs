using LANREVAN.GameModes.Campaign;

namespace LANREVAN.ModularSetup.ForEach
{
    /// <summary>
    /// A for each of unlock requirements
    /// </summary>
    [System.Serializable]
    public class ForEachCampaignUnlockRequirement : ForEachRuntimeSet<CampaignSetItemUnlockRequirement, CampaignUnlockRequirementVariable, CampaignUnlockRequirementReference, CampaignUnlockRequirementRuntimeSet, CampaignUnlockRequirementRuntimeSetReference>
    {
    }
}
