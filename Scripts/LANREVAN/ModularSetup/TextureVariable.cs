using UnityEngine;

namespace LANREVAN.ModularSetup
{
    /// <summary>
    /// Holds any Texture, such as a Texture2D or RenderTexture, with no extra operations.
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Variable/Texture", order = -100)]
    public class TextureVariable : Variable<Texture, TextureVariable>
    {
    }
}
