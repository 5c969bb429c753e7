/*
 * Condition asset that compares the referenced quality profile with the configured value and
 * reports equality or inequality, depending on the chosen check type.
 */
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;
using UnityEngine;

namespace LANREVAN.Quality
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Quality/Conditions/Quality Profile")]
    public class QualityProfileCondition : ConditionVariable<QualityProfile, QualityProfileVariable>
    {
        [SerializeField] private CheckType checkType;

        private enum CheckType
        {
            Equals,
            Unequals
        }

        public override bool IsMet()
        {
            // Unequals is the exact negation of Equals, so for any pair only one of the two check
            // types is met.
            bool _checkResult = checkType == CheckType.Equals ? 
                conditionReference == conditionValue : 
                conditionReference != conditionValue;
            
            DebugMessage.Log(debug, this, "Condition is met = " + _checkResult);
            
            return _checkResult;
        }
    }
}
