/*
 * Lets a field use either a fixed Sprite list or a SpriteRuntimeSet.
 */
using System;

namespace LANREVAN.ModularSetup
{
    [Serializable]
    public class SpriteRuntimeSetReference : RuntimeSetReference<UnityEngine.Sprite, SpriteVariable, SpriteRuntimeSet> { }


}
