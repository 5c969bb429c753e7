/*
 * Polls a set of trigger colliders for components of type T and raises enter and exit events by
 * comparing each pass with the previous one. StartChecking clears both lists and starts the Check
 * coroutine, and StopChecking clears the flag and stops it. Each pass tests every trigger's world
 * bounds against targetLayers and collects T from the overlapping colliders. Before the matching
 * event fires, the subclass's SetVariableTarget writes the entering or exiting object into a
 * ScriptableObject variable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LANREVAN.ModularSetup;
namespace LANREVAN.Utilities.Trigger
{

    public abstract class IsTypeInTriggers<T> : MonoBehaviourBase
    {
        [Header("Is Type In Trigger", order = 0)]
        [HeaderInfo("Used to detect object in target trigger, raising on enter and on exit events for entering and exiting object", order = 1)]
        [Tooltip("Is the component checking the trigger for the target?")]
        [SerializeField, ReadOnly] bool isChecking;
        [Tooltip("Start checking on awake?")]
        [SerializeField] BoolReference checkOnAwake;
        [Tooltip("The delay for checking in seconds")]
        [SerializeField] FloatReference checkDelay;
        [Space()]
        [SerializeField] LayerMask targetLayers;
        [Tooltip("The trigger the target has to enter")]
        [SerializeField] Collider[] targetTriggers;
        [Space()]
        [SerializeField] UnityEvent onStartChecking;
        [SerializeField] UnityEvent onStopChecking;
        [Tooltip("The objects currently in the trigger")]
        [SerializeField] protected List<T> inTriggerObjects = new List<T>();
        /// <summary>
        /// Holds the previous pass's results, so that new arrivals and departures can be told apart
        /// from objects that stay inside.
        /// </summary>
        List<T> lastInTriggerObjects = new List<T>();
        [Space(order = 0), SubHeader("Entering Objects", order = 1)]
        [SerializeField, ReadOnly] T enteringTarget;
        [HeaderInfo("The entering target VARIABLE, has to be of the correct type for this istypeintrigger")]
        [SerializeField] ScriptableObject enteringTargetVariable;
        [Space()]
        [SerializeField] UnityEvent onObjectEntersTrigger;
        [Space(order = 0), SubHeader("Exiting Objects", order = 1)]
        [SerializeField, ReadOnly] T exitingTarget;
        [HeaderInfo("The exiting target VARIABLE, has to be of the correct type for this istypeintrigger")]
        [SerializeField] ScriptableObject exitingTargetVariable;
        [Space()]
        [SerializeField] UnityEvent onObjectExitsTrigger;
        Coroutine currentCheckCoroutine = null;
        public abstract void SetVariableTarget(ScriptableObject targetVariable, T target);
        void Start()
        {
            if (checkOnAwake.value)
            {
                StartChecking();
            }
        }
        public void StartChecking()
        {
            DebugMessage.Log(debug, this, "Start Checking");
            // If either flag shows a running loop, the call is ignored with a warning.
            if (isChecking || currentCheckCoroutine != null)
            {
                DebugMessage.LogWarning(debug, this, "Allready checking");
                return;
            }
            // Both lists are cleared, so every object found on the first pass raises an enter
            // event, even one that was inside before the last stop.
            inTriggerObjects.Clear();
            lastInTriggerObjects.Clear();
            isChecking = true;
            currentCheckCoroutine = StartCoroutine(Check());
            onStartChecking.OnInvoke(this);
        }
        IEnumerator Check()
        {
            while (isChecking)
            {
                // set last in trigger objects
                lastInTriggerObjects = new List<T>(inTriggerObjects);
                // The list is rebuilt on each pass, and an object overlapping two triggers is
                // added only once.
                inTriggerObjects.Clear();
                // check for all targets in colliders
                foreach (Collider collider in targetTriggers)
                {
                    // The box is the collider's world bounds, already axis aligned, so it is not
                    // turned again; only targetLayers are tested.
                    Collider[] overlaps = Physics.OverlapBox(collider.bounds.center, collider.bounds.extents, Quaternion.identity, targetLayers);
                    // add all found targets with correct type
                    foreach (Collider overlap in overlaps)
                    {
                        // Looks only on the overlapping collider's own game object, so a T on one
                        // of its parents is not found.
                        T target = overlap.GetComponent<T>();
                        if (target != null)
                        {
                            DebugMessage.Log(debug, this, "target object found: " + target);
                            // if newly found raise objects enters callback
                            if (!inTriggerObjects.Contains(target))
                            {
                                // Found in the previous pass too: it stays inside, with no new enter event.
                                if (lastInTriggerObjects.Contains(target))
                                {
                                    inTriggerObjects.Add(target);
                                    continue;
                                }
                                DebugMessage.Log(debug, this, "Object " + target + " enters trigger");
                                enteringTarget = target;
                                SetVariableTarget(enteringTargetVariable, target);
                                inTriggerObjects.Add(target);
                                onObjectEntersTrigger.OnInvoke(this);
                                // Waits one frame after each enter event. Example: three newcomers
                                // in one pass delay that pass's exit checks by three frames.
                                yield return null;
                            }
                        }
                    }
                }
                // check all objects in trigger this iteration if they were in last iteration
                // raise event for all object which were in the trigger last check-iteration but arent anymore in trigger
                foreach (T target in lastInTriggerObjects)
                {
                    // Example: the previous pass found {A, B} and this one found {B, C}. C raised
                    // an enter above, B stayed silent, and here A raises an exit.
                    if (!inTriggerObjects.Contains(target))
                    {
                        DebugMessage.Log(debug, this, "Object " + target + " exits trigger");
                        exitingTarget = target;
                        SetVariableTarget(exitingTargetVariable, target);
                        onObjectExitsTrigger.OnInvoke(this);
                        // Each exit event also costs one frame.
                        yield return null;
                    }
                }
                // The realtime wait ignores Time.timeScale, so polling goes on while the game is
                // paused with a time scale of zero.
                yield return new WaitForSecondsRealtime(checkDelay.value);
            }
        }
        public void StopChecking()
        {
            DebugMessage.Log(debug, this, "Stop Checking");
            if (!isChecking || currentCheckCoroutine == null)
            {
                DebugMessage.LogWarning(debug, this, "Was not checking");
                return;
            }
            // The coroutine is stopped here, so a later StartChecking runs the only checking loop.
            isChecking = false;
            StopCoroutine(currentCheckCoroutine);
            // Clearing the handle lets the guard in StartChecking allow a new start.
            currentCheckCoroutine = null;
            onStopChecking.OnInvoke(this);
        }
    }
}
