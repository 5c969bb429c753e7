/*
 * A creatable RuntimeSet asset of unlock requirements;
 * CampaignSetItemVariable.GetUnlockRequirements fills one of these through SetItems.
 */
using UnityEngine;
using LANREVAN.ModularSetup;

namespace LANREVAN.GameModes.Campaign
{
    [CreateAssetMenu(menuName = "ScriptableObjects/GameModes/GameModes/Campaign/RuntimeSets/CampaignUnlockRequirement")]
    public class CampaignUnlockRequirementRuntimeSet : RuntimeSet<CampaignSetItemUnlockRequirement, CampaignUnlockRequirementVariable, CampaignUnlockRequirementRuntimeSet> { }
}
