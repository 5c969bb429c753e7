/*
 * Met when the reference and value Textures are the same object by ==. The comparison is evaluated
 * twice, once for the log and once for the result.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.Conditions
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Conditions/Texture", order = -96)]
    public class TextureCondition : ConditionVariable<Texture, TextureVariable>
    {
        public override bool IsMet()
        {
            DebugMessage.Log(debug, this, "Is met = " + (conditionReference == conditionValue));
            return conditionReference == conditionValue;
        }
    }
}
