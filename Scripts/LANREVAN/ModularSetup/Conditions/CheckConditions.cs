/*
 * Static helpers that run lists of condition events and combine condition slots. Check runs each
 * event in list order, holding back a waitForLast event until the one before it is met, cancelled
 * or done with its single check, and reports whether every event is finished. IsMet folds
 * Condition slots into one result by their AND or OR type. ResetConditions clears every event.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LANREVAN.ModularSetup.Conditions
{
    public static class CheckConditions
    {
        public static void ResetConditions(List<ConditionEvent> targetConditions)
        {
            foreach (ConditionEvent condition in targetConditions)
            {
                condition.ResetConditions();
            }
        }

        public static bool Check(List<ConditionEvent> targetConditionEvents)
        {
            // Tracks the previous event in the list, skipped ones included, so waitForLast always
            // looks at the direct predecessor; the first event has none, so its waitForLast has no
            // effect.
            ConditionEvent lastChecked = null;

            var conditionsAreChecked = 0;

            foreach (ConditionEvent condition in targetConditionEvents)
            {
                DebugMessage.Log(condition.debug, condition, condition.conditionName.value + ": Check Conditions");
                // A cancelled event counts as finished, is not checked again, and lets a following
                // waitForLast event through.
                if (condition.cancelConditionsAreMet)
                {
                    DebugMessage.Log(condition.debug, condition, condition.conditionName.value + ": condition is cancelled, skip condition");
                    conditionsAreChecked++;
                    lastChecked = condition;
                    continue;
                }

                if (condition.waitForLast.value && lastChecked != null)
                {
                    // The predecessor holds this event back unless its conditions were met when it
                    // was last evaluated, it is cancelled, or it is a checkOnce event that has
                    // already checked.
                    if (!(lastChecked.conditionsWereMet || lastChecked.cancelConditionsAreMet))
                    {
                        if (!(lastChecked.checkOnce.value && lastChecked.checkedOnce))
                        {
                            DebugMessage.Log(condition.debug, condition, condition.conditionName.value + ": has to wait for last condition. Last condition is not met, cancelled or checkedOnce, skip current condition");
                            lastChecked = condition;
                            continue;
                        }
                    }

                    DebugMessage.Log(condition.debug, condition, condition.conditionName.value + ": has to wait for last condition. Last condition is met, cancelled or checkedOnce, check current condition");
                }

                condition.CheckConditions();
                // Counted only after CheckConditions runs, so a checkOnce event still inside its
                // start delay (checkedOnce still false) is not yet finished.
                if (condition.checkOnce.value && condition.checkedOnce)
                {
                    conditionsAreChecked++;
                }

                lastChecked = condition;
            }

            // Example: one cancelled, one checked checkOnce and one repeating event give 2 of 3,
            // so false; an empty list gives 0 of 0, so true.
            return targetConditionEvents.Count == conditionsAreChecked;
        }

        /// <summary>
        /// Slots are read in order: the first met OR returns true and the first unmet AND returns
        /// false. So [AND unmet, OR met] gives false, while [OR met, AND unmet] gives true.
        /// useOpposite inverts a slot's result before its type applies.
        /// </summary>
        public static bool IsMet(List<Condition> targetConditions)
        {
            var anyORIsNotMet = false;
            var allANDIsMet = false;

            foreach (Condition condition in targetConditions)
            {
                try
                {
                    if (condition.useOpposite.value ? !condition.conditionVariable._isMet : condition.conditionVariable._isMet)
                    {
                        if (condition.type == ConditionType.OR)
                        {
                            DebugMessage.Log(condition.debug, condition, "Condition " + condition.conditionVariable.name + " is OR condition");
                            return true;
                        }
                        else
                        {
                            DebugMessage.Log(condition.debug, condition, "Condition " + condition.conditionVariable.name + " is AND condition, continue checking");
                        }
                    }
                    else
                    {
                        DebugMessage.Log(condition.debug, condition, "Condition " + condition.conditionVariable.name + " is NOT met");
                        if (condition.type == ConditionType.AND)
                        {
                            DebugMessage.Log(condition.debug, condition, "Condition " + condition.conditionVariable.name + " is AND condition");
                            return false;
                        }
                        else
                        {
                            DebugMessage.Log(condition.debug, condition, "Condition " + condition.conditionVariable.name + " is OR condition, continue checking");
                        }
                    }
                }
                catch (System.NullReferenceException null_exception)
                {
                    // A slot without a condition variable is logged, then counted as not met.
                    DebugMessage.LogError(true, condition, "No condition assigned to slot. " + null_exception);
                    if (condition.type == ConditionType.AND)
                        return false;
                }

                // Reached only by a met AND, an unmet OR, or an OR slot that threw.
                if (condition.type == ConditionType.OR)
                {
                    anyORIsNotMet = true;
                }
                else
                {
                    allANDIsMet = true;
                }
            }

            // True when at least one AND passed; a failed AND returns early, so all ANDs passed
            // and any unmet ORs are ignored.
            if (allANDIsMet)
            {
                return true;
            }
            else
            {
                // Only unmet OR slots were seen.
                if (anyORIsNotMet)
                {
                    return false;
                }
                else
                {
                    // Reached only for an empty list, which counts as met.
                    return true;
                }
            }
        }
    }
}
