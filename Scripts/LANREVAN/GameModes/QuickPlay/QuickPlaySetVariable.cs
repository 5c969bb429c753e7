using UnityEngine;

namespace LANREVAN.GameModes.QuickPlay
{
    /// <summary>
    /// A scriptableobject to reference or asign quickplay sets
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/GameModes/GameModes/QuickPlay/Variables/QuickPlaySet")]
    public class QuickPlaySetVariable : ModularSetup.Variable<QuickPlaySet, QuickPlaySetVariable>
    {
    }
}
