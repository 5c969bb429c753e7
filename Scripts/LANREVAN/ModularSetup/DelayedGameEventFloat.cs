/*
 * Game event that raises after a delay in seconds, using the shared coroutine runner; each new
 * Raise stops any pending one, so only the latest request fires.
 */
using System.Collections;
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/GameEvent/Delayed Float", order = -98)]
    public class DelayedGameEventFloat : GameEvent
    {
        [Header("Delayed Game Event Float")]
        [HeaderInfo("When Raise is used the assigned delay will be used.")]
        [SerializeField] private FloatReference delay;

        /// <summary>
        /// Handle of the pending delay, kept so a later Raise or Disable can stop it.
        /// </summary>
        private Coroutine waitForDelayCoroutine;

        public override void Raise()
        {
            // The parameterless Raise uses the configured delay.
            Raise(delay.value);
        }
        public void Raise(FloatVariable input) 
        {
            Raise(input.value);
        }
        public void Raise(float input)
        {
            //Stop previous coroutine
            try
            {
                if (waitForDelayCoroutine != null)
                    coroutineRunner.StopCoroutine(waitForDelayCoroutine);
            }
            catch
            {
                //Nothing
            }
           
            // Example: Raise(2) followed half a second later by Raise(1) stops the first wait, so
            // listeners fire once, about 1.5 seconds after the first call.
            waitForDelayCoroutine = coroutineRunner.StartCoroutine(WaitForDelay(input));  
        }

        private IEnumerator WaitForDelay(float delay)
        {
            yield return new WaitForEndOfFrame();
            yield return new WaitForSeconds(delay);

            // Calls the base GameEvent.Raise rather than this class's override, which would start
            // another delay.
            base.Raise();
        }

        public override void Disable()
        {
            base.Disable();

            try
            {
                coroutineRunner.StopCoroutine(waitForDelayCoroutine);
            }
            catch
            {
                //Nothing
            }
        }
    }
}
