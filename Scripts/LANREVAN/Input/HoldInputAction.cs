/*
 * Reports a mouse-button release as used only when the button was held longer than a configured
 * hold time.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Input
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Input/InputActions/MouseHold")]
    public class HoldInputAction : MouseInputAction
    {
        [Header("Hold Mouse Input Action")]
        [SerializeField]
        FloatReference holdTime;
        internal override bool InputUsed()
        {
            // The comparison is strict: with holdTime 1.0, a press measured at exactly 1.0 seconds
            // fails and one at 1.02 seconds passes.
            if (downTime > holdTime.value)
            {
                DebugMessage.Log(debug, this,
                    "Downtime is more than holdtime");
                return true;
            }
            DebugMessage.Log(debug, this,
                "Downtime is less than holdtime");
            return false;
        }
    }
}
