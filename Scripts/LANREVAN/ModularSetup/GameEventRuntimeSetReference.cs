/*
 * Lets a field use either a fixed GameEvent list or a GameEventRuntimeSet.
 */
using System;

namespace LANREVAN.ModularSetup
{
    [Serializable]
    public class GameEventRuntimeSetReference : RuntimeSetReference<GameEvent, GameEventVariable, GameEventRuntimeSet> { }

}
