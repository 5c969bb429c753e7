using LANREVAN.Incidents;
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.GameModes.QuickPlay
{
    /// <summary>
    /// The GameMode of quick play.
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/GameModes/GameModes/QuickPlay/QuickPlay GameMode")]
    public class QuickPlayGameMode : GameMode
    {
        [Header("Quick Play Game Mode")]
        [Tooltip("The currently selected quickplay difficulty type")]
        [SerializeField] private QuickPlayDifficultyTypeReference currentDifficulty;
        [Tooltip("The quick play set")]
        [SerializeField] QuickPlaySetReference QuickPlaySet; public QuickPlaySetReference quickPlaySet { get { DebugMessage.Log(debug, this, $"Get QuickplaySet"); return QuickPlaySet; } }
        /// <summary>
        /// Setup the scenario for quick play.
        /// </summary>
        public override void Setup()
        {
            DebugMessage.Log(debug, this, $"Setup game mode");

            // Cleared before filling so incidents from the previous session do not carry over. An
            // early return below leaves it partly filled.
            CurrentScenarioIncidentRuntimeSet.Clear(); //Clear incidents from last quick play game.

            //For each difficulty setting in the quick play setting
            foreach (QuickPlayDifficultySetting difficultySetting in QuickPlaySet.value.Items)
            {
                //If selected difficulty equals set difficulty
                if (difficultySetting.difficulty == currentDifficulty.value)
                {
                    // Every setting whose difficulty matches is used, so two settings with the
                    // same difficulty both add incidents.
                    foreach(QuickPlayListAmount quickPlayListAmount in difficultySetting.quickPlayListAmounts)
                    {
                        // Picks are unique, so each list must hold at least as many incidents as
                        // requested. Example: asking for 5 from a list of 3 ends the whole setup
                        // here.
                        if (quickPlayListAmount.amount.value > quickPlayListAmount.incidentRuntimeSet.value.Count)
                        {
                            DebugMessage.LogError(true, this, $"Cant add quick play incidents for " + difficultySetting.difficulty + ", because there are not " + quickPlayListAmount.amount.value + " incidents in the " + quickPlayListAmount.incidentRuntimeSet + " runtime set");
                            // Returns from Setup itself, so the remaining lists and difficulties
                            // are skipped as well.
                            return;
                        }

                        //Repeat until quickplay amount is reached
                        for (int i = 0; i < quickPlayListAmount.amount.value; i++)
                        {
                            // Random.Range with int bounds excludes the max, so the index stays in
                            // 0..Count-1. Duplicates are checked against the whole scenario,
                            // including picks from other lists.
                            Incident incidentToAdd = quickPlayListAmount.incidentRuntimeSet.value[Random.Range(0, quickPlayListAmount.incidentRuntimeSet.value.Count)];

                            //If the current incident selection aleady contains the 
                            if (CurrentScenarioIncidentRuntimeSet.value.Contains(incidentToAdd))
                            {
                                // Before retrying a duplicate, check whether any incident of this
                                // list is still missing; otherwise the retry would never end.
                                bool oneOfTheIncidentsNotFound = false;

                                //Check if quick play incidentruntimeset  
                                foreach(Incident incident in quickPlayListAmount.incidentRuntimeSet.value)
                                {
                                    //If the incident is not already assigned to current runtimeset, set oneOfTheIncidentsNotFound to true.
                                    if (!CurrentScenarioIncidentRuntimeSet.value.Contains(incident))
                                    {
                                        oneOfTheIncidentsNotFound = true;
                                        break;
                                    }
                                }

                                // Stops filling this list only; the remaining lists still run.
                                if (!oneOfTheIncidentsNotFound)
                                {
                                    DebugMessage.LogError(true, this, $"Can't add more incidents from {quickPlayListAmount.incidentRuntimeSet} the current incident list allready contains all incidents in the list.");
                                    break; //If all incidents are already in the quick play set, then the loop cancels.
                                }
                                else
                                {
                                    // Undo the increment so a rejected duplicate does not count
                                    // toward the amount. Retries are random, so a nearly full list
                                    // can take many draws.
                                    i--;
                                    continue; //If not all incidents are in the runtimeset, then the selection retries.
                                }
                            }
                            DebugMessage.Log(debug, this, $"Add {incidentToAdd} to current incidents runtimeset");
                            //Add incident from the selected runtimeset
                            CurrentScenarioIncidentRuntimeSet.Add(incidentToAdd);
                        }
                    }
                }
            }
            DebugMessage.Log(debug, this, $"Game Mode setup");
        }
    }
}
