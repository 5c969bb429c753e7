/*
 * Component that copies a FloatVariable's current value into its Light target's intensity when
 * SetIntensityValue is called.
 */
namespace LANREVAN.ModularSetup
{

    public class SetLightAsVariable: SetTargetAsVariable<UnityEngine.Light>
    {

        public void SetIntensityValue(FloatVariable targetVariable)
        {
            DebugMessage.Log(debug, this, "Set brightness value to " + targetVariable.value);
            target.intensity = targetVariable.value;
        }
    }
}
