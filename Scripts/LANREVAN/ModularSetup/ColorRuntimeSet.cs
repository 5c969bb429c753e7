/*
 * Concrete runtime set asset for Color values, created from the asset menu.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/RuntimeSet/Color", order = -99)]
    public class ColorRuntimeSet : RuntimeSet<Color, ColorVariable, ColorRuntimeSet> { }
}
