/*
 * GameEvent asset that raises itself repeatedly: Raise starts a coroutine on coroutineRunner that
 * calls the base Raise every interval seconds until StopRepeating is called. It can optionally
 * raise once immediately first. Only one repeater runs at a time, and the repeatingCoroutine
 * handle is the state that Raise, StopRepeating and Enable share.
 */
using System.Collections;
using UnityEngine;

namespace LANREVAN.ModularSetup
{

    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/GameEvent/Repeating", order = -98)]
    public class RepeatingGameEvent : GameEvent
    {
        [Header("Repeating Game Event")]
        [ReadOnly]
        [SerializeField] private bool isRepeating;

        [HeaderInfo("When this is checked the first raise is after the first interval, if not the first raise is immediately")]
        [SerializeField] private BoolReference raiseAfterFirstInterval;
        [SerializeField] private FloatReference intervalInSeconds;

        /// <summary>
        /// Set when a repeater starts and cleared only by StopRepeating; while it is non-null,
        /// further raises are refused.
        /// </summary>
        Coroutine repeatingCoroutine;

        public override void Raise()
        {
            Raise(intervalInSeconds.value);
        }
        public void Raise(FloatVariable interval)
        {
            Raise(interval.value);
        }
        public void Raise(float interval)
        {
            if (repeatingCoroutine == null)
            {
                DebugMessage.Log(debug, this, "Raise with repeating intervals of " + interval.ToString() + " seconds");

                repeatingCoroutine = coroutineRunner.StartCoroutine(Repeater(interval));
            }
            else
            {
                DebugMessage.LogError(true, this, "Trying to Riase but allready repeating, only one is allowed at a time, ABORT");
            }
        }

        public override void Enable()
        {
            base.Enable();

            // Re-derives isRepeating from the handle, so the flag shown in the inspector matches
            // whether a repeater is held.
            isRepeating = repeatingCoroutine != null; 
        }

        private IEnumerator Repeater(float interval)
        {
            isRepeating = true;

            if (!raiseAfterFirstInterval.value)
            {
                base.Raise();
            }

            // This loop has no repeat count and runs until stopped.
            while (isRepeating)
            {
                yield return new WaitForSeconds(interval);

                base.Raise();
            }
        }

        public void StopRepeating()
        {
            if (repeatingCoroutine != null)
            {
                DebugMessage.Log(debug, this, "Stop Repeating");

                coroutineRunner.StopCoroutine(repeatingCoroutine);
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
