/*
 * Random-entry asset that picks Sprite values out of a SpriteRuntimeSet.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Misc/GetRandomEntry/Sprite")]
    public class SpriteGetRandom : RandomEntry<Sprite, SpriteVariable, SpriteRuntimeSet> { }
}
