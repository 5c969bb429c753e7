/*
 * Restores campaign progress from a save. The raw JSON becomes a SaveCampaignSet, and each saved
 * mission is rebuilt into a working copy of the set. Only if that copy's mission GUIDs line up one
 * for one with the current set are the saved scores written into the target. The target is either
 * a CampaignSet, with copyData as its copy, or a CampaignSetVariable, whose set is cloned and must
 * still carry the GUID the save recorded. A mismatch raises onMissmatch and returns false.
 */
using LANREVAN.ModularSetup;
using LANREVAN.SaveLoad;
using UnityEngine;

namespace LANREVAN.GameModes.Campaign
{
    [CreateAssetMenu(menuName = "ScriptableObjects/GameModes/SaveLoad/LoadUtilities/CampaignSetLoadData")]
    public class CampaignSetLoadDataLoadUtility : LoadUtility
    {
        [Header("Campaign Set Load Data Utility", order = 0)]
        [SubHeader("Events", order = 1)]
        [SerializeField] UnityEvent onMissmatch = default;
        [SubHeader("Debug", order = 1)]
        [Space(order = 0)]
        [SerializeField, ReadOnly] private CampaignSet targetCampaignSet = default;
        [SerializeField, ReadOnly] private CampaignSet copyCampaignSet = default;
        [SerializeField, ReadOnly] private SaveCampaignSet saveCampaignSet = default;

        public override bool StoreLoadDataInTarget(object target, object copyData, string rawData)
        {
            // A fresh instance is made on each call, so fields missing from the JSON keep their
            // defaults rather than values from an earlier load.
            saveCampaignSet = ScriptableObject.CreateInstance<SaveCampaignSet>();
            JsonUtility.FromJsonOverwrite(rawData, saveCampaignSet);

            targetCampaignSet = target as CampaignSet;
            copyCampaignSet = copyData as CampaignSet;

            bool matches = true;

            if (targetCampaignSet == null)
            {
                DebugMessage.LogWarning(debug, this, "target is not of type campaignset, trying to convert to campaignset variable");
                targetCampaignSet = (target as CampaignSetVariable).value;
                // The clone serves as the copy whose missions are overwritten below; copyData is
                // ignored on this path.
                copyCampaignSet = Instantiate(targetCampaignSet);

                // The save utility stores the set's own GUID in campaignSetGUID, so this detects a
                // variable that now points at a different set.
                if (targetCampaignSet.GUID != saveCampaignSet.campaignSetGUID)
                {
                    DebugMessage.LogWarning(true, this, "campaign set refrence in the campaignsetVariable has changed, cant load data");
                    matches = false;
                }
            }

            // The saved missions are read by the copy's indexes, so a set with more or fewer
            // missions than the save does not match.
            if (matches && saveCampaignSet.Missions.Count == copyCampaignSet.Missions.Count)
            {
                //Copy the missions data to the copy compaignset
                for (int i = 0; i < copyCampaignSet.Missions.Count; i++)
                {
                    var item = copyCampaignSet.Missions[i];

                    // The mission strings were written in mission order by the save utility. Each
                    // one is deserialized into a new CampaignMission, and the slot is switched to
                    // use that constant.
                    item.Mission.constantValue = ScriptableObject.CreateInstance<CampaignMission>();
                    JsonUtility.FromJsonOverwrite(saveCampaignSet.missionRefrenceDataStrings[i], item.Mission.constantValue);
                    item.Mission.useConstant = true;

                    item.Score.useConstant = saveCampaignSet.Missions[i].Score.useConstant;
                }

                try
                {
                    //Check if campaign sets still match
                    matches = targetCampaignSet.Missions.Count == copyCampaignSet.Missions.Count;

                    for (int i = 0; matches && i < targetCampaignSet.Missions.Count; i++)
                    {
                        // Missions are compared by GUID and position. For example, target missions
                        // A,B against saved B,A fail at index 0 even though the same missions are
                        // present.
                        if (targetCampaignSet.Missions[i].Mission.value.GUID != copyCampaignSet.Missions[i].Mission.value.GUID)
                        {
                            matches = false;
                        }
                    }

                    if (matches)
                    {
                        DebugMessage.Log(debug, this, "Campaignset Data from save file still matches current campaignset data");
                        for (int i = 0; i < targetCampaignSet.Missions.Count; i++)
                        {
                            // The save utility copied each live score into Score.constantValue, so
                            // the saved score is read from there and written to both the mission's
                            // score and the item's score.
                            float score = saveCampaignSet.Missions[i].Score.constantValue;
                            targetCampaignSet.Missions[i].Mission.value.Score.value = score;
                            targetCampaignSet.Missions[i].Score.value = score;                    
                        }
                        return true;
                    }
                }
                catch(System.NullReferenceException nrEx)
                {
                    DebugMessage.LogError(true, this, nrEx.ToString());
                    return false;
                }
                catch
                {
                    DebugMessage.LogError(true, this, "Cant store load data in target, type mismatch " + target.GetType().ToString() + copyData.GetType().ToString());
                    return false;
                }
            }

            // Reached when the variable's set GUID has changed, the mission count differs or the
            // missions differ.
            DebugMessage.LogWarning(true, this, "Campaignset data from save file does not match current campaignset data, STOP LOAD");
            onMissmatch.OnInvoke(this);
            return false;
        }
    }
}
