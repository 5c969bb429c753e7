/*
 * Concrete runtime set asset for Texture values, created from the asset menu.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/RuntimeSet/Texture", order = -99)]
    public class TextureRuntimeSet : RuntimeSet<Texture, TextureVariable, TextureRuntimeSet> { }
}
