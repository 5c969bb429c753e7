using UnityEngine;
using LANREVAN.ModularSetup;

namespace LANREVAN.GameModes
{
    /// <summary>
    /// A type scriptable object type.
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/GameModes/Types/GameModeType")]
    public class GameModeType : ScriptableObjectBase
    {
    }
}
