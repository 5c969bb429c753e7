using LANREVAN.Incidents;
using LANREVAN.ModularSetup;

namespace LANREVAN.GameModes.QuickPlay
{
    /// <summary>
    /// Defines a runtimeset and the amount of incident selected from for the quick play mode
    /// </summary>
    [System.Serializable]
    public class QuickPlayListAmount
    {
        public IncidentRuntimeSetReference incidentRuntimeSet;
        /// <summary>
        /// Must not exceed the number of incidents in the set, or quick play setup stops.
        /// </summary>
        public IntReference amount;
    }
}
