/*
 * Component that edits its PostProcessVolume target's profile: depth of field kernel size and
 * focal length, color grading post exposure, brightness, saturation and contrast, and swapping the
 * whole profile. Each setter looks the effect up on target.profile with TryGetSettings at call
 * time, so it works on whichever profile is current. When the profile lacks that effect, an error
 * is logged and nothing changes.
 */
using UnityEngine.Rendering.PostProcessing;

namespace LANREVAN.ModularSetup
{

    public class SetPostProcessVolumeValueAsVariable : SetTargetAsVariable<PostProcessVolume>
    {
        /// <summary>
        /// Out targets for TryGetSettings, refilled on every call and not read between calls.
        /// </summary>
        private ColorGrading colorGradingSettings;
        private DepthOfField depthOfFieldSettings;

        #region DepthOfField
        /// <summary>
        /// Takes a KernelSize directly rather than a variable.
        /// </summary>
        public void SetDepthOfFieldMaxBlurSize(KernelSize size)
        {
            DebugMessage.Log(debug, this, "");
            if (target.profile.TryGetSettings(out depthOfFieldSettings))
            {
                depthOfFieldSettings.kernelSize.value = size;
            }
            else
            {
                DebugMessage.LogError(debug, this, "Cant get the depth of field settings, max blur size is not set");
            }
        }
        public void SetDepthOfFieldFocalLength(FloatVariable targetVariable)
        {
            DebugMessage.Log(debug, this, "Set focal length value to " + targetVariable.value);
            // The variable is read once here, so later changes to it do not reach the profile
            // unless this is called again.
            if (target.profile.TryGetSettings(out depthOfFieldSettings))
            {
                depthOfFieldSettings.focalLength.value = targetVariable.value;
            }
            else
            {
                DebugMessage.LogError(debug, this, "Cant get the depth of field settings, focal length is not set");
            }
        }

        #endregion
        #region ColorGrading
        public void SetBrightness(FloatVariable targetVariable)
        {
            DebugMessage.Log(debug, this, "Set brightness value to " + targetVariable.value);
            if (target.profile.TryGetSettings(out colorGradingSettings))
            {
                colorGradingSettings.postExposure.value = targetVariable.value;
                // The same input drives two parameters: post exposure takes it directly and
                // brightness takes it times 33, so an input of 1.5 gives post exposure 1.5 and
                // brightness 49.5.
                colorGradingSettings.brightness.value = targetVariable.value * 33;
            }
            else
            {
                DebugMessage.LogError(debug, this, "Cant get the color grading settings, brightness is not set");
            }
        }
        public void SetSaturation(FloatVariable targetVariable)
        {
            DebugMessage.Log(debug, this, "Set saturation value to " + targetVariable.value);
            if (target.profile.TryGetSettings(out colorGradingSettings))
            {
                colorGradingSettings.saturation.value = targetVariable.value;
            }
            else
            {
                DebugMessage.LogError(debug, this, "Cant get the color grading settings, saturation is not set");
            }
        }
        public void SetContrast(FloatVariable targetVariable)
        {
            DebugMessage.Log(debug, this, "Set contrast value to " + targetVariable.value);
            if (target.profile.TryGetSettings(out colorGradingSettings))
            {
                colorGradingSettings.contrast.value = targetVariable.value;
            }
            else
            {
                DebugMessage.LogError(debug, this, "Cant get the color grading settings, contrast is not set");
            }
        }
        #endregion
    #region Set Profile
        /// <summary>
        /// Reads the variable's current value once and passes it to the overload below.
        /// </summary>
        public void SetPostProcessProfile( PostProcessProfileVariable targetVariable) => SetPostProcessProfile(targetVariable.value);
        public void SetPostProcessProfile(PostProcessProfile profile)
        {
            DebugMessage.Log(debug, this, "Set Post Process Profile as " + profile);
            // After this, every setter above looks its effect up in the new profile.
            target.profile = profile; 
        }
    #endregion
    }
}
