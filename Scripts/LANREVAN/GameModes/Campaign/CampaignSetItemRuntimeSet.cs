/*
 * Closes the generic RuntimeSet over CampaignSetItem and CampaignSetItemVariable so Unity can
 * create and serialize it as an asset.
 */
using UnityEngine;
using LANREVAN.ModularSetup;

namespace LANREVAN.GameModes.Campaign
{
    [CreateAssetMenu(menuName = "ScriptableObjects/GameModes/GameModes/Campaign/RuntimeSets/CampaignSetItem")]
    public class CampaignSetItemRuntimeSet : RuntimeSet<CampaignSetItem, CampaignSetItemVariable, CampaignSetItemRuntimeSet> { }
}
