/*
 * Holds a CampaignSetItem and copies its mission, unlocked flag, score and unlock requirements
 * into target assets. Unlike CampaignMissionVariable, these getters have no try/catch, so a null
 * held item or nested reference throws to the caller instead of being logged.
 */
using UnityEngine;
using LANREVAN.ModularSetup;
using System.Collections.Generic;

namespace LANREVAN.GameModes.Campaign
{
    [CreateAssetMenu(menuName = "ScriptableObjects/GameModes/GameModes/Campaign/Variables/CampaignSetItem")]
    public class CampaignSetItemVariable : Variable<CampaignSetItem, CampaignSetItemVariable>
    {
        public void GetMission(CampaignMissionVariable target)
        {
            DebugMessage.Log(debug, this, $"Get Mission in {target}");
            target.value = this.value.Mission.value;
        }

        public void GetUnlocked(BoolVariable target)
        {
            DebugMessage.Log(debug, this, $"Get Unlocked in {target}");
            target.value = this.value.Unlocked;
        }

        public void GetUnlockRequirements(CampaignUnlockRequirementRuntimeSet target)
        {
            DebugMessage.Log(debug, this, $"Get Unlock Requirements in {target}");
            // The requirements are copied into a new List before being passed to SetItems, so the
            // target set never receives the item's own collection instance.
            target.SetItems(new List<CampaignSetItemUnlockRequirement>(value.UnlockRequirements));
        }

        public void GetScore(FloatVariable target)
        {
            DebugMessage.Log(debug, this, $"Get Score in {target}");
            target.value = this.value.Score.value;
        }
    }
}
