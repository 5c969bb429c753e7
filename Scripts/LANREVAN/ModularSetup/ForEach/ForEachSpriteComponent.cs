/*
 * Component wrapper that starts and stops a ForEachSprite loop.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.ForEach
{
    public class ForEachSpriteComponent : ForEachRuntimeSetComponent<ForEachSprite, Sprite, SpriteVariable, SpriteReference, SpriteRuntimeSet, SpriteRuntimeSetReference>
    {
    }
}
