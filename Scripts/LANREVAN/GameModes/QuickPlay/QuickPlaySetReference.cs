using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.GameModes.QuickPlay
{
    /// <summary>
    /// A reference to a quick play set
    /// </summary>
    [System.Serializable]
    public class QuickPlaySetReference : Reference<QuickPlaySet, QuickPlaySetVariable>
    {
    }
}
