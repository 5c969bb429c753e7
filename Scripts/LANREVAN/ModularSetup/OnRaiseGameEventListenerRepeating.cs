/*
 * Listener that, when raised, starts a coroutine that runs the base OnEvent response every
 * interval seconds, optionally once immediately as well. It stops after repeatsAmount interval
 * raises or when StopRepeating is called. Only one repeater can run at a time, and a raise while
 * one is active logs an error and is ignored.
 */
using System.Collections;
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    public class OnRaiseGameEventListenerRepeating : OnRaiseGameEventListener
    {
        [Header("Repeating Game Event Listener")]
        [ReadOnly]
        [SerializeField] private bool isRepeating;

        [HeaderInfo("When this is checked the first raise is after the first interval, if not the first raise is immediately")]
        [SerializeField] private BoolReference raiseAfterFirstInterval;
        [SerializeField] private FloatReference intervalInSeconds;

        [HeaderInfo("The amount of times the raise has to be repeated, 0 means infinite repeats")]
        [SerializeField] private IntReference repeatsAmount;

        /// <summary>
        /// Set when a repeater starts and cleared only by StopRepeating; Raise uses it to refuse a
        /// second repeater.
        /// </summary>
        Coroutine repeatingCoroutine;

        public void OnEventRaised(FloatVariable interval)
        {
            Raise(interval.value);
        }
        public void OnEventRaised(float interval)
        {
            Raise(interval);
        }
        public override void OnEventRaised()
        {
            Raise(intervalInSeconds.value);
        }

        private void Raise(float interval)
        {
            DebugMessage.Log(debug, this, "Raise listener with interval of " + interval.ToString() + " seconds");

            if (repeatingCoroutine == null)
            {
                DebugMessage.Log(debug, this, "Raise with repeating intervals of " + interval.ToString() + " seconds");

                repeatingCoroutine = StartCoroutine(Repeater(interval));
            }
            else
            {
                DebugMessage.LogError(true, this, "Trying to Riase but allready repeating, only one is allowed at a time, ABORT");
            }
        }

        private IEnumerator Repeater(float interval)
        {
            isRepeating = true;

            // Only interval raises are counted, so with repeatsAmount 3 and
            // raiseAfterFirstInterval off, OnEvent fires four times in total. With 0, repeats is
            // already 1 at the first check and never equals it, so the repeater runs until
            // stopped.
            var repeats = 0;

            if (!raiseAfterFirstInterval.value)
            {
                base.OnEventRaised();
            }

            while (isRepeating)
            {
                yield return new WaitForSeconds(interval);

                base.OnEventRaised();

                repeats += 1;

                if (repeats == repeatsAmount.value)
                {
                    // StopRepeating clears the handle and isRepeating, which ends the loop and
                    // lets a later raise start again.
                    StopRepeating();
                }
            }
        }

        public void StopRepeating()
        {
            if (repeatingCoroutine != null)
            {
                DebugMessage.Log(debug, this, "Stop Repeating");

                StopCoroutine(repeatingCoroutine);
                repeatingCoroutine = null;
                isRepeating = false;
            }
            else
            {
                DebugMessage.LogWarning(debug, this, "Not repeating so it cant be stopped");
            }
        }
    }
}
