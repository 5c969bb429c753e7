using LANREVAN.Incidents;
using System.Collections.Generic;

namespace LANREVAN.GameModes.QuickPlay
{
    /// <summary>
    /// The difficulty settings with a difficulty type that tells how much incidents of a type goes into the game.
    /// </summary>
    [System.Serializable]
    public class QuickPlayDifficultySetting
    {
        /// <summary>
        /// Matched by identity against the selected difficulty, so only the same asset selects this
        /// setting.
        /// </summary>
        public QuickPlayDifficultyType difficulty;
        public ModularSetup.StringReference title;
        public ModularSetup.StringReference description;

        /// <summary>
        /// Each entry adds its own unique random picks to the scenario.
        /// </summary>
        public List<QuickPlayListAmount> quickPlayListAmounts = new List<QuickPlayListAmount>();
    }
}
