/*
 * Changes the held Camera: toggles the component itself, and sets field of view or focal length
 * from a float or a FloatVariable.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Variable/Camera", order = -100)]
    public class CameraVariable : Variable<Camera, CameraVariable>
    {
        public void SetActive(bool state)
        {
            DebugMessage.Log(debug, this, "Set camera component enabled to " + state);
            try
            {
                // Only the Camera component is switched, not its GameObject; a failure becomes a
                // warning.
                value.enabled = state;
            }
            catch
            {
                DebugMessage.LogWarning(true, this, "No camera assigned, cant set enabled");
            }
        }

        public void SetFOVValue(FloatVariable targetVariable)
        {
            SetFOVValue(targetVariable.value);
        }

        public void SetFOVValue(float fovValue)
        {
            DebugMessage.Log(debug, this, "Set FOV value to " + fovValue);
            // Unlike SetActive there is no catch here or in SetFocalLength, so an empty variable
            // raises to the caller.
            value.fieldOfView = fovValue;
        }

        public void SetFocalLength(FloatVariable target)
        {
            SetFocalLength(target.value);
        }

        public void SetFocalLength(float focalLengthValue)
        {
            DebugMessage.Log(debug, this, "Set focal length to " + focalLengthValue);
            value.focalLength = focalLengthValue;
        }
    }
}
