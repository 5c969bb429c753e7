/*
 * Declares a ScriptableObject variable asset type that stores a Sprite reference.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Variable/Sprite", order = -100)]
    public class SpriteVariable : Variable<Sprite, SpriteVariable>
    {

    }
}
