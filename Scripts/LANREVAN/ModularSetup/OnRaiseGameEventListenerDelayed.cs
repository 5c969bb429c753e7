/*
 * Listener that can postpone its OnEvent response by a delay taken from delayInSeconds, a
 * FloatVariable or a float, and runs the wait as a coroutine on this component.
 */
using System.Collections;
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    public class OnRaiseGameEventListenerDelayed : OnRaiseGameEventListener
    {
        [Header("On Raise Game Event Delayed", order = 0)]
        [HeaderInfo("The event is fired after the delay", order = 1)]
        [SerializeField] private FloatReference delayInSeconds;

        public override void OnEventRaised()
        {
            OnEventRaised(delayInSeconds.value);
        }

        public void OnEventRaised(FloatVariable delay)
        {
            OnEventRaised(delay.value);
        }

        public void OnEventRaised(float delay)
        {
            // A delay of zero or less raises at once, synchronously.
            if (delay > 0)
            {
                // StartCoroutine needs an active GameObject, so when it is inactive the raise is
                // dropped with a warning.
                if (!gameObject.activeInHierarchy)
                {
                    DebugMessage.LogWarning(true, this, "Can't raise with delay as gameObject is inactive");
                    return;
                }

                DebugMessage.Log(debug, this, "Raise with delay of " + delay.ToString() + " seconds.");

                StartCoroutine(WaitForDelay(delay));
            }
            else
            {
                base.OnEventRaised();
            }
        }

        private IEnumerator WaitForDelay(float delay)
        {
            yield return new WaitForSeconds(delay);

            // The isDisabled check happens when the wait ends, not when it starts.
            base.OnEventRaised();
        }

        public void StopRaise()
        {
            DebugMessage.Log(debug, this, "Stop Raise");

            // Cancels every pending delayed raise, since each raise starts its own coroutine.
            StopAllCoroutines();
        }
    }
}
