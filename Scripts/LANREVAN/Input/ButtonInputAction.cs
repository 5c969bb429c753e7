/*
 * Tests a named button in one of three modes chosen in the inspector: held now, pressed down this
 * frame, or released this frame. It reports true only when the selected mode's condition holds.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Input
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Input/InputActions/Button")]
    public class ButtonInputAction : InputAction<string, StringVariable>
    {
        enum ButtonState
        {
            ButtonHeldDown,
            ButtonDown,
            ButtonUp
        }

        [Header("Button Input Action")]
        [HeaderInfo("The button state used for checking is used")]
        [SerializeField]
        ButtonState buttonState;
        internal override bool CheckInputUsed(string inputAxis, PlayerInputSystem system)
        {
            // Only the clause for the selected state can be true. Down and up are true only on the
            // single frame of the change, so they register only if a check happens to run on that
            // frame.
            if ((buttonState == ButtonState.ButtonHeldDown && UnityEngine.Input.GetButton(inputAxis)) ||
                (buttonState == ButtonState.ButtonDown && UnityEngine.Input.GetButtonDown(inputAxis)) ||
                (buttonState == ButtonState.ButtonUp && UnityEngine.Input.GetButtonUp(inputAxis)))
                {
                    DebugMessage.Log(debug, this,
                    "Button Input Action being used = true");
                    return true;
                }
            DebugMessage.Log(debug, this,
                "Button Input Action being used = false");
            return false;
        }
    }
}
