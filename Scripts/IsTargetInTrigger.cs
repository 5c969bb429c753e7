/*
 * Polls a target's position against a collider's bounds on a coroutine, first waiting cheaply
 * until the target comes within a set distance of the bounds center, then testing containment once
 * per delay. It writes the result into a shared bool reference and raises enter and exit events
 * only when that result changes. StartChecking and StopChecking guard against double starts and
 * stops through the stored coroutine handle. The loop also ends on its own when the component is
 * disabled or the containment test throws.
 */
using System.Collections;
using System.Collections.Generic;
using LANREVAN.ModularSetup;
using UnityEngine;

public class IsTargetInTrigger : MonoBehaviourBase
{
    [Header("Is Target In Trigger", order = 1)]
    [HeaderInfo("Used to check for target position in trigger bounds. With a distance checker to save up performance and adjustable delays", order = 2)]
    [Space(order = 3)]
    [SubHeader("Refrences SET", order = 4)]
    [Tooltip("Is the target currently in the trigger?")]
    [SerializeField] private BoolReference isTargetInTrigger;

    [Space(order = 1)]
    [SubHeader("Refrences GET", order = 2)]
    [Tooltip("The target for checking is in trigger")]
    [SerializeField] private TransformReference target;
    [Tooltip("The trigger the target has to enter")]
    [SerializeField] private Collider trigger;

    [Space(order = 1)]
    [SubHeader("Settings", order = 2)]
    [Tooltip("Is the component checking the trigger for the target?")]
    [SerializeField, ReadOnly] private bool isChecking;
    [Tooltip("Start checking on awake?")]
    [SerializeField] private BoolReference checkOnAwake;
    [Tooltip("When the target is closer than this distance to the trigger, start checking is target in trigger")]
    [SerializeField] private FloatReference checkingDistance;
    [Tooltip("Delay in seconds for checking if the target is within distance of the trigger")]
    [SerializeField] private FloatReference checkDelayForDistance;
    /// <summary>
    /// Delay between containment passes, also used as the retry delay while the target has no
    /// Transform.
    /// </summary>
    [SerializeField] private FloatReference checkDelayForIsInTrigger;

    [Space(order = 1)]
    [SubHeader("Events", order = 2)]
    [SerializeField] private UnityEvent onStartChecking;
    [SerializeField] private UnityEvent onStopChecking;
    [SerializeField] private UnityEvent onEnterTrigger;
    [SerializeField] private UnityEvent onExitTrigger;

    private Coroutine checkCoroutine;

    private void Start()
    {
        if (checkOnAwake.value)
        {
            StartChecking();
        }
    }

    public void StartChecking()
    {
        if (checkCoroutine == null)
        {
            DebugMessage.Log(debug, this, "Start Checking");
            checkCoroutine = StartCoroutine(Check());
        }
        else
        {
            DebugMessage.LogWarning(debug, this, "Allready checking");
        }
    }

    public void StopChecking()
    {
        if (checkCoroutine != null)
        {
            DebugMessage.Log(debug, this, "Stop Checking");
            StopCoroutine(checkCoroutine);
            checkCoroutine = null;

            onStopChecking.OnInvoke(this);
        }
        else
        {
            DebugMessage.LogWarning(debug, this, "Stop Checking failure, was not checking");
        }
    }

    private IEnumerator Check()
    {
        // The first check and onStartChecking happen at the end of the frame in which checking
        // started.
        yield return new WaitForEndOfFrame();

        onStartChecking.OnInvoke(this);

        bool wasTargetInTrigger = false;

        while (enabled)
        {
            if (target.value == null)
            {
                DebugMessage.LogWarning(debug, this, "No Transform assigned waiting for check delay to try again");
            }
            else
            {
                // Distance phase measured from the bounds center: with checkingDistance 10 and the
                // target at offset (6,8,0), the distance is 10 and passes because the test is <=.
                // Waits use real time, so Time.timeScale does not affect them.
                while (!isChecking)
                {
                    float distance = Vector3.Distance(trigger.bounds.center, target.value.position);
                    isChecking = distance <= checkingDistance.value;
                    DebugMessage.Log(debug, this, "Check is target in range of trigger = " + isChecking + ". Distance is " + distance);

                    if (!isChecking)
                    {
                        yield return new WaitForSecondsRealtime(checkDelayForDistance.value);
                    }
                }

                try
                {
                    // Bounds.Contains tests the axis-aligned world bounds, not the collider's
                    // exact shape; an exception here ends the outer loop.
                    isTargetInTrigger.value = trigger.bounds.Contains(target.value.position);
                }
                catch (System.Exception ex)
                {
                    DebugMessage.LogError(true, this, ex.ToString());
                    break;
                }

                // wasTargetInTrigger makes enter and exit fire once per transition rather than on
                // every pass.
                if (isTargetInTrigger.value && !wasTargetInTrigger)
                {
                    DebugMessage.Log(debug, this, target.value.gameObject + " On enter trigger");
                    wasTargetInTrigger = true;
                    onEnterTrigger.OnInvoke(this);
                }

                // Recomputed after each containment test, so once the target moves beyond
                // checkingDistance the next pass returns to the distance wait, and
                // isTargetInTrigger keeps its last value meanwhile.
                isChecking = !(Vector3.Distance(trigger.bounds.center, target.value.position) > checkingDistance.value);

                if (!isTargetInTrigger.value & wasTargetInTrigger)
                {
                    DebugMessage.Log(debug, this, target.value.gameObject + " On exit trigger");
                    wasTargetInTrigger = false;
                    onExitTrigger.OnInvoke(this);
                }

                DebugMessage.Log(debug, this, target.value.gameObject + " is in trigger = " + isTargetInTrigger.value);
            }

            yield return new WaitForSecondsRealtime(checkDelayForIsInTrigger.value);
        }
        // The loop has ended, so a later StartChecking may start a new one.
        checkCoroutine = null;
    }
}
