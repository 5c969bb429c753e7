/*
 * Condition met when its two compared profile fields are equal by the == operator, and it logs
 * each check when debug is on.
 */
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;
using UnityEngine;

namespace LANREVAN.Profiles
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Profiles/Conditions/ProfileType")]
    public class ProfileTypeCondition : ConditionVariable<ProfileType, ProfileTypeVariable>
    {
        public override bool IsMet()
        {
            DebugMessage.Log(debug, this, $"Check if match");
            return conditionReference == conditionValue;
        }
    }
}
