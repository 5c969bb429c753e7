/*
 * Variable holding an InteractionObjectUIData, with helpers that copy the held object's name or
 * image into another variable. Both helpers read the internal fields directly, which skips the
 * logging properties, and fall back to a blank result when the read fails.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Interaction.UI
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Interaction/UI/Variables/InteractionObjectUIData")]
    public class InteractionObjectUIDataVariable : Variable<InteractionObjectUIData, InteractionObjectUIDataVariable>
    {
        public void GetInteractionObjectName(StringVariable target)
        {
            DebugMessage.Log(debug, this, "Get Interaction Object Name in " + target);
            // Any exception, such as one from value being null, is caught and the target is set to
            // an empty string; the image helper below does the same but sets null.
            try
            {
                target.value = value.interactionObjectName.value;
            }
            catch
            {
                DebugMessage.LogWarning(debug, this, "Can't get interaction object name");
                target.value = string.Empty;
            }
        }

        public void GetInteractionObjectImage(SpriteVariable target)
        {
            DebugMessage.Log(debug, this, "Get Interaction Object Image in " + target);
            try
            {
                target.value = value.interactionObjectImage.value;
            }
            catch
            {
                DebugMessage.LogWarning(debug, this, "Can't get interaction object image");
                target.value = null;
            }
        }
    }
}
