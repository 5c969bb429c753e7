/*
 * Game event whose RaiseDelayed waits on the shared coroutine runner until a bool condition holds,
 * then raises normally.
 */
using System.Collections;
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/GameEvent/Delayed", order = -98)]
    public class DelayedGameEvent : GameEvent
    {
        [Header("Delayed Game Event")]
        [HeaderInfo("Raised when the targetValue becomes or is true")] 
        [SerializeField] private BoolReference targetValue;
        [HeaderInfo("When checked game event is raised when target value is or becomes false")] 
        [SerializeField] private BoolReference inverse;

        public void RaiseDelayed(BoolVariable target)  
        {
            coroutineRunner.StartCoroutine(WaitForDelay(target));
        }
               
        private IEnumerator WaitForDelay(BoolVariable target)
        {
            // Because this first waits for the end of the frame, a condition that is already true
            // at call time still raises no earlier than the end of the current frame.
            yield return new WaitForEndOfFrame();
            // With inverse set, the wait ends when targetValue is false; otherwise it ends when
            // targetValue is true. Both values are read again on each check.
            yield return new WaitUntil(() => inverse.value? !targetValue.value : targetValue.value);

            Raise();
        }
    }
}
