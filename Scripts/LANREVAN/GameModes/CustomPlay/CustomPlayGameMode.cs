/*
 * Builds the custom play scenario from incidents the player has selected. Two runtime sets are
 * kept: customPlayIncidentsRuntimeSet lists what can be picked and is only exposed through its
 * property, while Setup reads only currentSelectedCustomPlayIncidentsRuntimeSet.
 */
using LANREVAN.ModularSetup;
using UnityEngine;
using LANREVAN.Incidents;

namespace LANREVAN.GameModes.CustomPlay
{
    /// <summary>
    /// The GameMode of custom play.
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/GameModes/GameModes/CustomPlay/CustomPlay GameMode")]
    public class CustomPlayGameMode : GameMode
    {
        [Header("Custom Play Game Mode")]
        [Tooltip("The max amount of selected custom play missions")]
        [SerializeField] IntReference customPlayMissionAmount;
        [Tooltip("The availiable incidents for custom play")]
        [SerializeField] IncidentRuntimeSet customPlayIncidentsRuntimeSet; public IncidentRuntimeSet CustomPlayIncidentsRuntimeSet { get { DebugMessage.Log(debug, this, $"Get customPlayIncidentsRuntimeSet"); return customPlayIncidentsRuntimeSet; } }
        [Tooltip("The runtimeset containing the currently selected custom play incidents")]
        [SerializeField] IncidentRuntimeSet currentSelectedCustomPlayIncidentsRuntimeSet; public IncidentRuntimeSet CurrentSelectedCustomPlayIncidentsRuntimeSet { get { DebugMessage.Log(debug, this, $"Get currentSelectedCustomPlayIncidentsRuntimeSet"); return currentSelectedCustomPlayIncidentsRuntimeSet; } }

        /// <summary>
        /// Clears current scenario and transfers the custom play incidents into the scenario.
        /// </summary>
        public override void Setup()
        {
            DebugMessage.Log(debug, this, $"Setup customplay gamemode");

            CurrentScenarioIncidentRuntimeSet.Clear(); //Clear the runtimeset with incidents of the previously setup scenario.

            // Copies the selected incidents in their set order, with no count or duplicate check
            // here. An empty selection just leaves the scenario empty.
            foreach (Incident incident in currentSelectedCustomPlayIncidentsRuntimeSet.GetItems())
            {
                // Adds go through the CurrentScenarioIncidentRuntimeSet property from GameMode,
                // the same property every game mode's Setup fills.
                CurrentScenarioIncidentRuntimeSet.Add(incident);
            }

            DebugMessage.Log(debug, this, $"Setup done");
        }
    }
}
