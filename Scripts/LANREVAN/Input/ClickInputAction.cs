/*
 * Treats a mouse-button release as a click when the measured press time was above zero but below a
 * configurable limit. The mouse base class calls this on the first check after release, before it
 * clears the timer.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Input
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Input/InputActions/MouseClick")]
    public class ClickInputAction : MouseInputAction
    {
        [Header("Click Mouse Input Action")]
        [Tooltip("The downtime limit for being a click")]
        [SerializeField]
        FloatReference clickTime;
        internal override bool InputUsed()
        {
            // A zero downtime is rejected outright.
            if (downTime > 0)
            {
                DebugMessage.Log(debug, this,
                "Downtime is more than 0");
                // With clickTime 0.3, a press measured at 0.12 seconds is a click, and one
                // measured at 0.45 seconds is not.
                if (downTime < clickTime.value)
                {
                    DebugMessage.Log(debug, this, "Downtime less than clicktime:" + clickTime.value);
                    DebugMessage.Log(debug, this,
                    "Click Input Action being used = true");
                    return true;
                }
                
            }
            DebugMessage.Log(debug, this,
                    "Click Input Action being used = false");
            return false;
        }
    }
}
