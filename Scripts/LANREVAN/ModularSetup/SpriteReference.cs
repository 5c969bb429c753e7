/*
 * Lets a field use either a fixed Sprite or a SpriteVariable.
 */
namespace LANREVAN.ModularSetup
{
    [System.Serializable]
    public class SpriteReference : Reference<UnityEngine.Sprite, SpriteVariable> { }

}
