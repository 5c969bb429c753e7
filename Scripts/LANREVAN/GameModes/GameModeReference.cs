using LANREVAN.ModularSetup;

namespace LANREVAN.GameModes
{
    /// <summary>
    /// A reference to a game mode.
    /// </summary>
    [System.Serializable]
    public class GameModeReference : Reference<GameMode, GameModeVariable>
    {
    }
}
