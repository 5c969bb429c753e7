/*
 * Runs the runtime set loop over Sprite items, variables and references.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.ForEach
{
    [System.Serializable]
    public class ForEachSprite : ForEachRuntimeSet<Sprite, SpriteVariable, SpriteReference, SpriteRuntimeSet, SpriteRuntimeSetReference>
    {
    }
}
