/*
 * Reads colour-grading values and the profile from the PostProcessVolume resolved by the base
 * class into variable objects. Brightness is the ColorGrading postExposure value and contrast is
 * its contrast value; both look the settings up in the profile on every call.
 */
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

namespace LANREVAN.ModularSetup
{
    public class GetPostProcessVolumeValueAsVariable : GetComponentAsVariable<PostProcessVolume>
    {

        /// <summary>
        /// Only the out target of TryGetSettings; each getter overwrites it, so nothing it holds
        /// between calls matters.
        /// </summary>
        private ColorGrading colorGradingSettings;

        public void GetBrightness(FloatVariable targetVariable)
        {
            if (target.profile.TryGetSettings<ColorGrading>(out colorGradingSettings))
            {
                DebugMessage.Log(debug, this, "Set " + targetVariable + " value to " + colorGradingSettings.postExposure.value.ToString());

                targetVariable.value = colorGradingSettings.postExposure.value;
            }
            else
            {
                // When the profile has no ColorGrading override, the variable keeps its old value
                // and only an error gated by debug is logged.
                DebugMessage.LogError(debug, this, "Cant get the color grading settings, brightness is not stored" );
            }
        }

        public void GetContrast(FloatVariable targetVariable)
        {
            if (target.profile.TryGetSettings<ColorGrading>(out colorGradingSettings))
            {
                DebugMessage.Log(debug, this, "Set " + targetVariable + " value to " + colorGradingSettings.contrast.value.ToString());

                targetVariable.value = colorGradingSettings.contrast.value;
            }
            else
            {
                DebugMessage.LogError(debug, this, "Cant get the color grading settings, contrast is not stored");
            }
        }

        public void GetPostProcessProfile(PostProcessProfileVariable targetVariable)
        {
            DebugMessage.Log(debug, this, "Get Post Process Profile in " + targetVariable);

            targetVariable.value = target.profile;
        }
    } 
}
