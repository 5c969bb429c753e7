/*
 * Random-entry asset that picks Color values out of a ColorRuntimeSet.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Misc/GetRandomEntry/Color")]
    public class ColorGetRandom : RandomEntry<Color, ColorVariable, ColorRuntimeSet> { }
}
