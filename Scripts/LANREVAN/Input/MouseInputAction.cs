/*
 * Base for mouse-button actions that judge a press by how long it lasted. While the axis is
 * positive, a coroutine on the shared runner adds frame time to downTime. On the first check after
 * release, the subclass rule InputUsed is evaluated against that total, then the coroutine is
 * stopped and downTime cleared. These actions therefore report use only on the single check that
 * follows a release. The base class turns that into OnInputUsed, followed by OnInputNotUsed on the
 * next check.
 */
using System.Collections;
using System.Collections.Generic;
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Input
{
    public abstract class MouseInputAction : InputAction<string, StringVariable>
    {
        [Header("Mouse Input Action")]
        [SerializeField]
        [Tooltip("The current down time for the mouse button")]
        [ReadOnly]
        protected float downTime;
        [SerializeField]
        [Tooltip("Is the mousebutton pressed?")]
        [ReadOnly]
        protected bool isPressed;
        [SerializeField]
        [ReadOnly]
        protected Coroutine measureDownTimeCoroutine;
        internal abstract bool InputUsed();
        internal override bool CheckInputUsed(string inputAxis, PlayerInputSystem system)
        {
            if(UnityEngine.Input.GetAxis(inputAxis) > 0)
            {
                DebugMessage.Log(debug, this,
                    "Mouse Input Action is down");
                // The null check inside means repeated checks while the button is held start just
                // one timer.
                SetupMeasureDowntime(inputAxis);

                isPressed = true;
            }else if(isPressed)
            {
                // Cleared before evaluating so a release is handled once; the following check
                // returns false.
                isPressed = false;

                var result = InputUsed();
                DebugMessage.Log(debug, this,
                    "Mouse Input Action being used = " + result);
                // The reset comes after reading the result, because InputUsed depends on downTime.
                ResetMeasureDownTime();
                return result;
            }

            return false;
        }

        internal void SetupMeasureDowntime(string inputAxis)
        {
            if(measureDownTimeCoroutine == null)
            {
                measureDownTimeCoroutine = coroutineRunner.StartCoroutine(MeasureDownTime(inputAxis));
            }
        }

        internal void ResetMeasureDownTime()
        {
            if(measureDownTimeCoroutine != null)
            {
                coroutineRunner.StopCoroutine(measureDownTimeCoroutine);
                measureDownTimeCoroutine = null;
                // downTime is cleared only when a timer handle existed.
                downTime = 0;
            }
        }

        IEnumerator MeasureDownTime(string inputAxis)
        {
            // The loop also ends on its own once the axis drops to zero, but the handle stays set
            // until ResetMeasureDownTime clears it.
            while (UnityEngine.Input.GetAxis(inputAxis) > 0)
            {
                // Adds real frame time, so downTime tracks seconds held regardless of the polling
                // delay; for example, 30 frames at 0.016 seconds give about 0.48.
                downTime += Time.deltaTime;
                yield return null;
            }
        }
    }
}
