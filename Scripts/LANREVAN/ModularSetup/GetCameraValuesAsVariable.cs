/*
 * Copies the Camera's current field of view, in degrees, into a FloatVariable on request; later
 * FOV changes are not tracked.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{

    public class GetCameraValuesAsVariable : GetComponentAsVariable<Camera>
    {
        public void GetFOVValue(FloatVariable targetVariable)
        {
            DebugMessage.Log(debug, this, "Set " + targetVariable + " to " + target.fieldOfView.ToString());

            targetVariable.value = target.fieldOfView;
        }
    }
}
