/*
 * Lets a field use either a fixed GameEvent or a GameEventVariable.
 */
namespace LANREVAN.ModularSetup
{
    [System.Serializable]
    public class GameEventReference : Reference<GameEvent, GameEventVariable> { }

}
