/*
 * Declares a ScriptableObject variable asset type that stores a Vector2.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Variable/Vector2", order = -100)]
    public class Vector2Variable : Variable<Vector2, Vector2Variable>
    {
    }
}
