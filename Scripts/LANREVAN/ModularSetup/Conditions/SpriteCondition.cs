/*
 * Met when the reference and value Sprites are equal by ==, which for Unity objects means the same
 * instance.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.Conditions
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Conditions/Sprite", order = -96)]
    public class SpriteCondition : ConditionVariable<Sprite, SpriteVariable>
    {
        public override bool IsMet()
        {
            DebugMessage.Log(debug, this, "Is Met?");
            return conditionReference == conditionValue;
        }
    }
}
