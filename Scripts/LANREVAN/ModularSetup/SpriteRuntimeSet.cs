/*
 * Concrete runtime set asset for Sprite values, created from the asset menu.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/RuntimeSet/Sprite", order = -99)]
    public class SpriteRuntimeSet : RuntimeSet<Sprite, SpriteVariable, SpriteRuntimeSet> { }
}
