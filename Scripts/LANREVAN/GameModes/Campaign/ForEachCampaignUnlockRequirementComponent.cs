using LANREVAN.GameModes.Campaign;
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.ForEach;
using UnityEngine;

namespace LANREVAN.GameModes.Campaign
{
    /// <summary>
    /// Component to load a container unlock requirement from a ForEachRuntimeSet item.
    /// Also contains a component to let a ui element interact with unlock requirement components.
    /// </summary>
    public class ForEachCampaignUnlockRequirementComponent : ForEachRuntimeSetComponent<ForEachCampaignUnlockRequirement, CampaignSetItemUnlockRequirement, CampaignUnlockRequirementVariable, CampaignUnlockRequirementReference, CampaignUnlockRequirementRuntimeSet, CampaignUnlockRequirementRuntimeSetReference>
    {

    }
}
