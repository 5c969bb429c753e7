/*
 * Iterates a sprite runtime set and adds nothing to the generic loop.
 */
using UnityEngine;
using LANREVAN.ModularSetup;
namespace LANREVAN.Depricated
{
    public class ForEachSprite : ForEachRuntimeSet<Sprite, SpriteVariable, SpriteReference, SpriteRuntimeSet>
    {
    }
}
