/*
 * Component that copies a FloatVariable's current value into its Camera target's field of view
 * when SetFOVValue is called.
 */
namespace LANREVAN.ModularSetup
{
    public class SetCameraValuesAsVariable : SetTargetAsVariable<UnityEngine.Camera>
    {
        public void SetFOVValue(FloatVariable targetVariable)
        {
            DebugMessage.Log(debug, this, "Set FOV value to " + targetVariable.value);
            target.fieldOfView = targetVariable.value;
        }

    }
}
