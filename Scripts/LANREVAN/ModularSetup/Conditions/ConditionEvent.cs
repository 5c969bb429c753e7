/*
 * Turns one named group of conditions, plus a group of cancel conditions, into UnityEvent calls
 * each time CheckConditions runs. A call does nothing once the event has checked once or been
 * cancelled. Otherwise it waits out a start delay, then raises the met or not-met event, either on
 * every call or only on change. Last, it latches the cancelled state if the cancel conditions
 * hold. CheckConditions.Check reads the kept flags to order and count events, and ResetConditions
 * clears them.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LANREVAN.ModularSetup.Conditions
{
    [System.Serializable]
    public class ConditionEvent : ClassBase
    {
        [Header("Condition Event")]
        public StringReference conditionName;
        [SerializeField] StringReference conditionDescription;
        [Space(order = 0)]
        [HeaderInfo("Wait for the previous condition event to stop checking?", order = 1)]
        public BoolReference waitForLast;
        [Space(order = 0)]
        [HeaderInfo("Are the conditions for this element checked once?", order = 1)]
        public BoolReference checkOnce;
        /// <summary>
        /// Set only when checkOnce is on and the start delay has passed; from then on
        /// CheckConditions returns at once until ResetConditions.
        /// </summary>
        [ReadOnly] public bool checkedOnce;
        [HeaderInfo("Raise the 'OnConditionsAreMet and NotMet Events' only when the conditions change. If false the events will be raised every frame. DONT USE WITH USEONCE", order = 1)]
        [Space(order = 0)]
        public BoolReference raiseOnChangeOnly;
        [Space(order = 0)]
        [HeaderInfo("Delay in seconds before starting to check the conditions for this element", order = 1)]
        [SerializeField] FloatReference startDelay;
        /// <summary>
        /// Grows by Time.deltaTime on each waiting call, so the delay is in seconds only when
        /// CheckConditions runs once a frame; 0.5 s at 60 frames a second waits about 30 calls.
        /// </summary>
        [SerializeField][ReadOnly] float startDelayCounter;

        [SerializeField] List<Condition> conditions = new List<Condition>();
        [SubHeader("The conditions to be checked for raising the Events: OnConditionsAreMet & OnConditionsAreNotMet", order = 1)]
        [Space(order = 0)]
        [ReadOnly] public bool conditionsAreMet;
        /// <summary>
        /// True after a met evaluation and cleared after an unmet one. It is the previous state
        /// that raiseOnChangeOnly compares against, and what Check reads for waitForLast.
        /// </summary>
        [ReadOnly] public bool conditionsWereMet;
        [SerializeField] UnityEvent OnConditionsAreMet;
        [SerializeField] UnityEvent OnConditionsAreNotMet;
        [SerializeField] List<Condition> cancelConditions = new List<Condition>();
        [SubHeader("The CANCEL conditions to be checked for raising the Event: OnCancelConditionsAreMet once", order = 1)]
        [Space(order = 0)]
        [Tooltip("Are the cancel conditions met?")]
        [ReadOnly] public bool cancelConditionsAreMet;
        [SerializeField] UnityEvent OnCancelConditionsAreMet;

        public bool ConditionsAreMet => conditionsAreMet = IsMet(conditions);

        bool CancelConditionsAreMet
        {
            get
            {
                // Without this guard an empty cancel list would count as met, since IsMet treats
                // an empty list as met, and the event would cancel on its first check.
                if (cancelConditions.Count == 0)
                {
                    return false;
                }

                return IsMet(cancelConditions);
            }
        }

        public void CheckConditions()
        {
            if (checkedOnce)
            {
                DebugMessage.Log(debug, this, $"{conditionName.value}: was checked once");
                return;
            }

            if (cancelConditionsAreMet)
            {
                DebugMessage.Log(debug, this, $"{conditionName.value}: is cancelled");
                return;
            }

            // A startDelay of zero or less skips the wait. The counter is compared before it
            // grows, so the call that carries it to the delay still returns, and evaluation starts
            // on the next call.
            if (startDelay.value > 0 
                && startDelayCounter < startDelay.value)
            {
                DebugMessage.Log(debug, this, $"{conditionName.value}: is waiting for start delay. {startDelayCounter}/{startDelay.value}");
                startDelayCounter += Time.deltaTime;
                return;
            }

            // Set before evaluating, so a checkOnce event evaluates and raises its events at most
            // once per reset, whether or not its conditions are met.
            if (checkOnce.value)
            {
                checkedOnce = true;
            }

            if (ConditionsAreMet)
            {
                DebugMessage.Log(debug, this, $"{conditionName.value}: conditions are met");

                // With raiseOnChangeOnly, the met event fires only if the previous evaluation was
                // not met; without it, every met call fires. Example with raiseOnChangeOnly over
                // unmet, met, met, unmet, unmet: nothing, met, nothing, not-met, nothing.
                if ((raiseOnChangeOnly.value && !conditionsWereMet)
                    || !raiseOnChangeOnly.value)
                {
                    //Only raise once
                    conditionsWereMet = true;
                    DebugMessage.Log(debug, this, $"{conditionName.value}: Raise OnConditionsAreMet event");
                    OnConditionsAreMet.OnInvoke(this);
                }
                else
                {
                    DebugMessage.Log(debug, this, $"{conditionName.value}: OnConditionsAreMet event not fired because it was allready raised and has raise on change only");
                }
            }
            else
            {
                DebugMessage.Log(debug, this, $"{conditionName.value}: Conditions are NOT met");
                if ((raiseOnChangeOnly.value && conditionsWereMet)
                    || !raiseOnChangeOnly.value)
                {
                    DebugMessage.Log(debug, this, $"{conditionName.value}: Raise OnConditionsAreNotMet event");
                    OnConditionsAreNotMet.OnInvoke(this);
                }
                else
                {
                    DebugMessage.Log(debug, this, $"{conditionName.value}: OnConditionsAreNotMet event not fired because it was allready raised and has raise on change only");
                }

                // Cleared after the raise decision, so the test above still sees the previous
                // state.
                conditionsWereMet = false;
            }

            // Checked after the main events fire, so on the cancelling call the met or not-met
            // event has already been raised. The early return above keeps OnCancelConditionsAreMet
            // to one call per reset.
            if (CancelConditionsAreMet)
            {
                DebugMessage.Log(debug, this, $"{conditionName.value}: cancel conditions are met");
                cancelConditionsAreMet = true;
                OnCancelConditionsAreMet.OnInvoke(this);
            }
        }

        /// <summary>
        /// Returns the event to its starting state, delay counter included.
        /// </summary>
        public void ResetConditions()
        {
            DebugMessage.Log(debug, this, $"{conditionName.value}: is reset");
            conditionsAreMet = false;
            conditionsWereMet = false;
            cancelConditionsAreMet = false;
            checkedOnce = false;
            startDelayCounter = 0;
        }

        /// <summary>
        /// Same AND/OR rules as CheckConditions.IsMet, but logged under this event's debug flag
        /// instead of each slot's.
        /// </summary>
        bool IsMet(List<Condition> targetConditions)
        {
            var anyORIsNotMet = false;
            var allANDIsMet = false;

            foreach (Condition condition in targetConditions)
            {
                try
                {
                    if (condition.useOpposite.value ? !condition.conditionVariable._isMet : condition.conditionVariable._isMet)
                    {
                        DebugMessage.Log(debug, this, "Condition " + condition.conditionVariable.name + " is met");
                        if (condition.type == ConditionType.OR)
                        {
                            DebugMessage.Log(debug, this, "Condition " + condition.conditionVariable.name + " is OR condition");
                            return true;
                        }
                        else
                        {
                            DebugMessage.Log(debug, this, "Condition " + condition.conditionVariable.name + " is AND condition, continue checking");
                        }
                    }
                    else
                    {
                        DebugMessage.Log(debug, this, "Condition " + condition.conditionVariable.name + " is NOT met");
                        if (condition.type == ConditionType.AND)
                        {
                            DebugMessage.Log(debug, this, "Condition " + condition.conditionVariable.name + " is AND condition");
                            return false;
                        }
                        else
                        {
                            DebugMessage.Log(debug, this, "Condition " + condition.conditionVariable.name + " is OR condition, continue checking");
                        }
                    }
                }
                catch (System.NullReferenceException null_exception)
                {
                    DebugMessage.LogError(true, this, "No condition assigned to slot. " + null_exception);
                    // A slot that can't be checked is not met.
                    if (condition.type == ConditionType.AND)
                        return false;
                }

                if (condition.type == ConditionType.OR)
                {
                    anyORIsNotMet = true;
                }
                else
                {
                    allANDIsMet = true;
                }
            }

            // At least one AND passed and none failed, since a failed AND returns early; unmet ORs
            // are ignored.
            if (allANDIsMet)
            {
                DebugMessage.Log(debug, this, $"{conditionName.value}: All AND conditions were met");
                return true;
            }
            else
            {
                if (anyORIsNotMet)
                {
                    DebugMessage.Log(debug, this, $"{conditionName.value}: There were no AND conditions, all OR conditions were NOT met");
                    return false;
                }
                else
                {
                    // Reached only for an empty list, since every slot that does not return sets
                    // one of the two flags.
                    DebugMessage.Log(debug, this, $"{conditionName.value}: has no conditions, setting to conditions met");
                    return true;
                }
            }
        }
    }
}
