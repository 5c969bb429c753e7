/*
 * Listener that, when raised, animates currentValue from startValue to endValue over lerpDuration
 * seconds, or back again through OnEventRaisedReversed. A coroutine writes the interpolated value
 * once per frame.
 */
using System.Collections;
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    public class OnRaiseGameEventListenerLerp : OnRaiseGameEventListener
    {
        [Header("On Raise Game Event Lerp", order = 0)]
        [HeaderInfo("The event is raised every frame while the lerp is active", order = 1)]
        [SerializeField] private FloatReference lerpDuration;
        [ReadOnly]
        [SerializeField] private float lerpTime;

        [Space]
        [SerializeField] private FloatReference startValue;
        [SerializeField] private FloatReference endValue;
        [SerializeField] private FloatReference currentValue;

        public override void OnEventRaised()
        {
            if (isDisabled)
            {
                DebugMessage.LogWarning(true, this, "Not Raised, the listener is disabled");
                return;
            }

            DebugMessage.Log(debug, this, "On Event Raised");

            StartCoroutine(Lerp(startValue.value, endValue.value));
        }

        public void OnEventRaisedReversed()
        {
            if (isDisabled)
            {
                DebugMessage.LogWarning(true, this, "Not Raised, the listener is disabled");
                return;
            }

            DebugMessage.Log(debug, this, "On Event Raised Reversed");

            StartCoroutine(Lerp(endValue.value, startValue.value));
        }
        private IEnumerator Lerp(float start, float end)
        {
            // lerpTime is one field shared by every running lerp, so starting another lerp resets
            // the progress seen by any lerp still running.
            lerpTime = 0;

            yield return new WaitForEndOfFrame();

            while (lerpTime <= lerpDuration.value)
            {
                lerpTime += Time.deltaTime;

                // t is lerpTime divided by the duration. With a duration of 2 and 0.5 s frames it
                // goes 0.25, 0.5, 0.75, 1, then 1.25, which Mathf.Lerp clamps to end.
                currentValue.value = Mathf.Lerp(start, end, 1 / lerpDuration.value * lerpTime);

                DebugMessage.Log(debug, this, "lerptime: " + lerpTime.ToString());

                yield return null;
            }

            // Snaps to the exact end value after the loop.
            currentValue.value = end;
        }
    }
}
