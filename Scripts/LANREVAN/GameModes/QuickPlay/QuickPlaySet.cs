using LANREVAN.Incidents;
using LANREVAN.ModularSetup;
using System.Collections.Generic;
using UnityEngine;

namespace LANREVAN.GameModes.QuickPlay
{
    /// <summary>
    /// A settings sactable object containing a list of the difficulty settings.
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/GameModes/GameModes/QuickPlay/QuickPlaySets/QuickPlaySet")]
    public class QuickPlaySet : ScriptableObjectBase
    {
        /// <summary>
        /// QuickPlayGameMode.Setup uses every entry whose difficulty matches the current one, in
        /// list order.
        /// </summary>
        [Header("Quick Play Set")]
        [SerializeField] protected List<QuickPlayDifficultySetting> items = new List<QuickPlayDifficultySetting>(); public List<QuickPlayDifficultySetting> Items { get { DebugMessage.Log(debug, this, $"Get items"); return items; } }
    }
}
