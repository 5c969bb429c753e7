/*
 * Met when the reference and value Materials are equal by ==, which for Unity objects means the
 * same instance.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.Conditions
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Conditions/Material", order = -96)]
    public class MaterialCondition : ConditionVariable<Material, MaterialVariable>
    {
        public override bool IsMet()
        {
            DebugMessage.Log(debug, this, "Is Met?");
            return conditionReference == conditionValue;
        }
    }
}
