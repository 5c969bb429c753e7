using UnityEngine;
using LANREVAN.ModularSetup;
using LANREVAN.GameModes.Campaign;
using LANREVAN.Incidents;

namespace LANREVAN.GameModes
{
    /// <summary>
    /// The base of the game modes
    /// </summary>
    public abstract class GameMode : ScriptableObjectBase
    {
        /// <summary>
        /// GameModeSystem.SetupGameMode picks a mode by this type, and the first match wins. Each
        /// mode in its list therefore needs a distinct type.
        /// </summary>
        [Header("Game Mode")]
        [SerializeField] private GameModeType type;
        /// <summary>
        /// get type
        /// </summary>
        public GameModeType Type { get { DebugMessage.Log(debug, this, $"Get type"); return type; } }

        /// <summary>
        /// Every Setup override clears this set and then refills it, so it holds only the incidents
        /// of the mode set up last.
        /// </summary>
        [Tooltip("The runtimeset to store the incidents for the to be played scenario")]
        [SerializeField] internal IncidentRuntimeSetReference currentScenarioIncidentRuntimeSet; public IncidentRuntimeSetReference CurrentScenarioIncidentRuntimeSet { get { DebugMessage.Log(debug, this, $"Get currentScenarioIncidentRuntimeSet"); return currentScenarioIncidentRuntimeSet; } }

        /// <summary>
        /// The setup for the current gamemode.
        /// <para> TIP: used in the game mode system's SetupGameMode to execute the game mode setup</para>
        /// </summary>
        public abstract void Setup();
    }
}
