/*
 * Serializable field type that components use to hold a GameModeTypeRuntimeSet.
 */
using System;
using LANREVAN.ModularSetup;

namespace LANREVAN.GameModes
{
    [Serializable]
    public class GameModeTypeRuntimeSetReference : RuntimeSetReference<GameModeType, GameModeTypeVariable, GameModeTypeRuntimeSet> { }
}
