/*
 * Abstract base that polls a set of trigger colliders for objects carrying a component of type T
 * and raises enter and exit events as the set of inside objects changes between passes. Each pass
 * queries overlaps on each trigger's world bounds, filtered by layer, then compares the new list
 * with the previous pass. For every entering or exiting object it stores the object in a field and
 * hands it to SetVariableTarget, which subclasses implement to write it into the matching variable
 * before the event fires. The isChecking flag and the stored coroutine together guard against
 * double starts and stops.
 */
using LANREVAN.ModularSetup;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class IsTypeInTrigger<T> : MonoBehaviourBase
{
    [Header("Is Type In Trigger", order = 0)]
    [HeaderInfo("Used to detect object in target trigger, raising on enter and on exit events for entering and exiting object", order = 1)]
    [Tooltip("Is the component checking the trigger for the target?")]
    [SerializeField, ReadOnly] private bool isChecking;
    [Tooltip("Start checking on awake?")]
    [SerializeField] private BoolReference checkOnAwake;
    [Tooltip("The delay for checking in seconds")]
    [SerializeField] private FloatReference checkDelay;

    [Space]
    [SerializeField] private LayerMask targetLayers;
    [Tooltip("The trigger the target has to enter")]
    [SerializeField] private Collider[] targetTriggers;

    [Space]
    [SerializeField] private UnityEvent onStartChecking;
    [SerializeField] private UnityEvent onStopChecking;

    [Space(order = 0)]
    [SubHeader("Entering Objects", order = 1)]
    [SerializeField, ReadOnly] private T enteringTarget;
    [HeaderInfo("The entering target VARIABLE, has to be of the correct type for this istypeintrigger")]
    [SerializeField] private ScriptableObject enteringTargetVariable;
    [Tooltip("The objects currently in the trigger")]
    public List<T> inTriggerObjects = new List<T>();
    /// <summary>
    /// Copy of the previous pass's list, used to tell new entries from objects that stayed and to
    /// find exits.
    /// </summary>
    private List<T> lastInTriggerObjects = new List<T>();
    [Space]
    [SerializeField] private UnityEvent onObjectEntersTrigger;

    [Space(order = 0)]
    [SubHeader("Exiting Objects", order = 1)]
    [SerializeField, ReadOnly] private T exitingTarget;
    [HeaderInfo("The exiting target VARIABLE, has to be of the correct type for this istypeintrigger")]
    [SerializeField] private ScriptableObject exitingTargetVariable;
    [Space]
    [SerializeField] private UnityEvent onObjectExitsTrigger;

    private Coroutine currentCheckCoroutine;

    public abstract void SetVariableTarget(ScriptableObject targetVariable, T target);

    private void Start()
    {
        if (checkOnAwake.value)
        {
            StartChecking();
        }
    }

    public void StartChecking()
    {
        DebugMessage.Log(debug, this, "Start Checking");
        if (isChecking || currentCheckCoroutine != null)
        {
            DebugMessage.LogWarning(debug, this, "Allready checking");
            return;
        }

        // Clearing both lists means objects already inside when checking starts raise enter events
        // on the first pass.
        inTriggerObjects.Clear();
        lastInTriggerObjects.Clear();

        isChecking = true;
        currentCheckCoroutine = StartCoroutine(Check());

        onStartChecking.OnInvoke(this);
    }

    private IEnumerator Check()
    {
        while (isChecking)
        {
            // A copy rather than a shared reference, because the next line clears
            // inTriggerObjects.
            lastInTriggerObjects = new List<T>(inTriggerObjects);
            inTriggerObjects.Clear();

            foreach (var trigger in targetTriggers)
            {
                // Only colliders on targetLayers count, and the overlaps are queried afresh for
                // each trigger. The world bounds are already axis aligned, so they are not turned
                // again.
                Collider[] overlappingObjects = Physics.OverlapBox(trigger.bounds.center, trigger.bounds.extents, Quaternion.identity, targetLayers);

                foreach (Collider collider in overlappingObjects)
                {
                    // Only the first T component on the collider's GameObject is used, and
                    // colliders without one are skipped.
                    if (collider.GetComponent<T>() is T target)
                    {
                        DebugMessage.Log(debug, this, "target object found: " + target);
                        // Skips a target already added this pass, such as one overlapping two
                        // triggers or having several colliders, so it enters at most once per
                        // pass.
                        if (inTriggerObjects.Contains(target))
                            continue;
                        // An object already inside at the previous pass stays listed without entering again.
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

                        // Yields a frame after each entering object, so a pass that finds three
                        // new objects raises its three enter events over three frames.
                        yield return null;
                    }
                }
            }

            // Exits are found after all triggers are scanned: with last {A,B} and current {B,C}, C
            // entered above and A exits here.
            foreach (var existingTarget in lastInTriggerObjects)
            {
                if (!inTriggerObjects.Contains(existingTarget))
                {
                    DebugMessage.Log(debug, this, "Object " + existingTarget + " exits trigger");
                    exitingTarget = existingTarget;
                    SetVariableTarget(exitingTargetVariable, existingTarget);

                    onObjectExitsTrigger.OnInvoke(this);

                    yield return null;
                }
            }

            // The pause between passes uses real time, so it ignores Time.timeScale.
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
        // The running loop is stopped here, so a later StartChecking runs the only checking loop.
        isChecking = false;
        StopCoroutine(currentCheckCoroutine);
        currentCheckCoroutine = null;

        onStopChecking.OnInvoke(this);
    }
}
