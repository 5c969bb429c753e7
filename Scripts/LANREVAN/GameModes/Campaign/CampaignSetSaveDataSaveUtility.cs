/*
 * Serializes a campaign set's progress to JSON. The target, a CampaignSetVariable or a
 * CampaignSet, is copied into a fresh SaveCampaignSet, and each mission is checked for a GUID.
 * Each mission's live score and title are then moved into their constant values, and the mission
 * is stored as a JSON string in mission order. internalSOData holds the final JSON only when true
 * is returned.
 */
using LANREVAN.ModularSetup;
using LANREVAN.SaveLoad;
using UnityEngine;

namespace LANREVAN.GameModes.Campaign
{
    [CreateAssetMenu(menuName = "ScriptableObjects/GameModes/SaveLoad/SaveUtilities/CampaignSetSaveData")]
    public class CampaignSetSaveDataSaveUtility : SaveUtility
    {
        [SerializeField, ReadOnly] private SaveCampaignSet targetCampaignSet = default;

        public override bool StoreSaveDataInTarget(object target, SaveSystem.SaveFile saveFile, out string internalSOData)
        {
            internalSOData = null;
            try
            {
                DebugMessage.Log(debug, this, "Store the scores in the constant values for saving to file");

                targetCampaignSet = CreateInstance<SaveCampaignSet>();

                if (target is CampaignSetVariable variable)
                {
                    targetCampaignSet.CopyCampaignSet(variable.value);
                    // For a variable, GUID becomes the variable's own while campaignSetGUID keeps
                    // the set's GUID, which the load utility checks against the variable's current
                    // set.
                    targetCampaignSet.GUID = variable.GUID;
                }
                else if (target is CampaignSet set)
                {
                    targetCampaignSet.CopyCampaignSet(set);
                }
                else
                {
                    DebugMessage.LogWarning(debug, this, "Cant save data, type mismatch");
                    return false;
                }
                
                foreach (CampaignSetItem item in targetCampaignSet.Missions)
                {
                    // A missing GUID aborts the whole save; a null Mission.value throws and is
                    // caught below.
                    if (item.Mission == null || string.IsNullOrEmpty(item.Mission.value.GUID))
                    {
                        DebugMessage.LogError(true, this, $"Cant save campaign, GUID for mission: {item.Mission}, not found, ABORT SAVE");
                        return false;
                    }

                    // The load utility reads scores back from Score.constantValue, so the live
                    // value is copied there before serializing.
                    item.Score.constantValue = item.Score.value;

                    item.Mission.value.Title.constantValue = item.Mission.value.Title.value;
                    targetCampaignSet.missionRefrenceDataStrings.Add(JsonUtility.ToJson(item.Mission.value));
                }

                internalSOData = JsonUtility.ToJson(targetCampaignSet);
                return true;
            }
            catch (System.Exception ex)
            {
                DebugMessage.LogError(true, this, $"Cant save data, type mismatch: {ex}");
                return false;
            }
        }
    }
}
