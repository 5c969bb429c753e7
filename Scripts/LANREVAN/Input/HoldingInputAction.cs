/*
 * Unlike the release-based mouse actions, reports use while the button is still down, once the
 * press passes a minimum time. When the axis returns to zero, it stops reporting and resets the
 * timer.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Input
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Input/InputActions/MouseHolding")]
    public class HoldingInputAction : MouseInputAction
    {
        [Header("Holding input action")]
        [HeaderInfo("When downtime > than minimumDownTime, oninputused is raised. When the input is released, oninputnotused is raised")]
        [SerializeField]
        FloatReference minimumDownTime;

        internal override bool CheckInputUsed(string inputAxis, PlayerInputSystem system)
        {
            
            if (UnityEngine.Input.GetAxis(inputAxis) > 0)
            {
                // Until the base class marks the action used, each check re-reads the timer. Once
                // it is marked used, this returns true without re-reading, so OnInputUsed does not
                // fire again during the same press.
                if (!inputActionUsed.value)
                {
                    // Starts timing only when no timer is running, so repeated checks during one
                    // press keep the same total.
                    SetupMeasureDowntime(inputAxis);
                    isPressed = true;
                    return InputUsed();
                }
                return true;
            }

            ResetMeasureDownTime();
            return false;
            
        }

        internal override bool InputUsed()
        {
            return downTime > minimumDownTime.value;
        }
    }
}
