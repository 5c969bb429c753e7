using System.Collections.Generic;
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.GameModes
{
    /// <summary>
    /// A reference to all the existing game modes.
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/GameModes/Systems/GameModeSystem")]
    public class GameModeSystem : SystemBase
    {
        [Tooltip("Refrence to the used gamemodes")]
        [SerializeField] private List<GameModeReference> gameModes = new List<GameModeReference>(); //The gamemodes to select from.
        [Header("Game Mode System")]
        [Tooltip("The currently played game mode, set when the SetupGameMode method is used")]
        [SerializeField] private GameModeReference currentGameMode; //The scriptable object of the current game mode.

        /// <summary>
        /// Go through all gamemodes and check if the game mode type is found, setup that gamemode if found.
        /// </summary>
        /// <param name="targetType">The target game mode type to look for and to setup.</param>
        public void SetupGameMode(GameModeType targetType)
        {
            // Searches in list order and stops at the first mode whose type matches, so later
            // modes with the same type are never set up.
            foreach (GameModeReference gameMode in gameModes)
            {
                if (gameMode.value.Type == targetType)
                {
                    //Setup game mode if type equals target type of the mode.
                    gameMode.value.Setup();
                    // The mode is recorded as current only after its Setup returns.
                    currentGameMode.value = gameMode.value;
                    return;
                }
            }
            // Reached only when no mode matches. Nothing is set up and currentGameMode keeps its
            // previous value.
            Debug.LogWarning($"Setup game mode failed " + targetType + " was not found in the game modes list");
        }
    }
}
