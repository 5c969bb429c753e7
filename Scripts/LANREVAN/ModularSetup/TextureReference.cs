/*
 * Lets a field use either a fixed Texture or a TextureVariable.
 */
namespace LANREVAN.ModularSetup
{
    [System.Serializable]
    public class TextureReference : Reference<UnityEngine.Texture, TextureVariable> { }

}
