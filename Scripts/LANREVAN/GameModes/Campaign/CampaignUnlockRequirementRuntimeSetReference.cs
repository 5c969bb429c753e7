/*
 * A serializable RuntimeSetReference that binds unlock requirements, their variable asset and the
 * CampaignUnlockRequirementRuntimeSet type together.
 */
using System;
using LANREVAN.ModularSetup;

namespace LANREVAN.GameModes.Campaign
{
    [Serializable]
    public class CampaignUnlockRequirementRuntimeSetReference : RuntimeSetReference<CampaignSetItemUnlockRequirement, CampaignUnlockRequirementVariable, CampaignUnlockRequirementRuntimeSet> { }
}
