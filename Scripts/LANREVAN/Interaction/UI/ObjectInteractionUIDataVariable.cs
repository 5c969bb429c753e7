/*
 * Wraps an ObjectInteractionUIData value in a ScriptableObject variable asset and forwards image
 * and title-text requests for the neutral and other states to it. Each getter fills the supplied
 * target itself. There is no try/catch here, so a null value or a failing getter throws to the
 * caller instead of writing a fallback.
 */
using UnityEngine;
using LANREVAN.ModularSetup;

namespace LANREVAN.Interaction.UI
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/UI/Variables/ObjectInteractionUIData")]
    public class ObjectInteractionUIDataVariable : Variable<ObjectInteractionUIData, ObjectInteractionUIDataVariable>
    {
        public void GetToNeutralStateImage(SpriteVariable target)
        {
            DebugMessage.Log(debug, this, "Get To Neutral State Image in " + target);
            value.GetToNeutralStateImage(target);
        }
        public void GetToNeutralStateTitleText(StringVariable target)
        {
            DebugMessage.Log(debug, this, "Get To Neutral State Title Text in " + target);
            value.GetToNeutralStateTitleText(target);
        }

        /// <summary>
        /// Other-state counterparts of the two neutral getters above, with the same direct
        /// forwarding.
        /// </summary>
        public void GetToOtherStateImage(SpriteVariable target)
        {
            DebugMessage.Log(debug, this, "Get To Other State Image in " + target);
            value.GetToOtherStateImage(target);
        }
        public void GetToOtherStateTitleText(StringVariable target)
        {
            DebugMessage.Log(debug, this, "Get To Other State Title Text in " + target);
            value.GetToOtherStateTitleText(target);
        }
    }
}
