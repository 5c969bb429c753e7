/*
 * A condition asset, created from the asset menu, that is met when the referenced difficulty type
 * compares equal, by ==, to the condition value.
 */
using LANREVAN.ModularSetup.Conditions;
using UnityEngine;


namespace LANREVAN.Incidents
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Incidents/Conditions/DifficultyType")]
    public class DifficultyTypeCondition : ConditionVariable<DifficultyType, DifficultyTypeVariable>
    {
        public override bool IsMet()
        {
            return conditionReference == conditionValue;
        }
    }
}
