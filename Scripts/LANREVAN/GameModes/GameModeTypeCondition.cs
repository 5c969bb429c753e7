using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;
using UnityEngine;

namespace LANREVAN.GameModes
{
    /// <summary>
    /// A condition for a game mode type
    /// Check a scriptable object variable against another scriptable object variable.
    /// Both the reference and condition values need to be assigned in order for this condition to work.
    /// When 1 is null IsMet will return false;
    /// Used with the Condition listener to connect to the Condition listener in order to check if the condition is met.
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/GameModes/Conditions/GameModeType")]
    public class GameModeTypeCondition : ConditionVariable<GameModeType, GameModeTypeVariable>
    {
        /// <summary>
        /// Compares the two fields with ==. Game mode types carry no data of their own, so a match
        /// means both fields point to the same object.
        /// </summary>
        public override bool IsMet()
        {
            return conditionReference == conditionValue;
        }
    }
}
