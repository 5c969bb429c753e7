using UnityEngine;
using LANREVAN.ModularSetup;

namespace LANREVAN.GameModes
{
    /// <summary>
    /// A scriptableobject for GameModes
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/GameModes/Variables/GameMode")]
    public class GameModeVariable : ModularSetup.Variable<GameMode, GameModeVariable>
    {
        /// <summary>
        /// Setup the current gamemode
        /// </summary>
        public void Setup()
        {
            DebugMessage.Log(debug, this, $"Setup gamemode");
            // Forwards to the assigned mode's Setup. This does not record the mode as current in
            // GameModeSystem.
            value.Setup();
        }
    }
}
