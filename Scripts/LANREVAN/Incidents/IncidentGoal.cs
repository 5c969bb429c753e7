/*
 * An incident goal asset holding a type, title, description, condition events and nested sub
 * goals, plus changed, completed, failed and stop-check flags whose setters raise events on
 * transitions. Setup must run before Check. Setup writes this goal into currentIncidentGoal,
 * clears the flags and conditions, and sets up each sub goal recursively. Check evaluates the
 * conditions, runs each active sub goal's Check in turn and counts completions. It raises the
 * sub-goals-completed or not-completed events only when the shared subGoalsCompleted flag actually
 * flips. All coroutines run on coroutineRunner, and IsChanged clears itself after a configurable
 * delay.
 */
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace LANREVAN.Incidents
{
    /// <summary>
    /// Represents a single incident goal
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/Incidents/Goals/Goal")]
    public class IncidentGoal : ScriptableObjectBase
    {
        /// Editor
        [Header("Goal", order = 0)]
        [SubHeader("Refrences SET")]
        [SerializeField]
        private IncidentGoalReference currentIncidentGoal;


        /// <summary>
        /// The type for this goal for ex: primary, secondary, bonus, lose
        /// </summary>
        [SerializeField]
        protected IncidentGoalTypeReference type;
        /// <summary>
        /// Logs the access and returns the stored reference itself, so callers that change its
        /// value change this goal's type.
        /// </summary>
        public IncidentGoalTypeReference Type {
            get
            {
                DebugMessage.Log(debug, this, "Get Type");

                return type;

            }
        }



        //Editor
        [Space]
        [SubHeader("Sub Goals", order = 1)]
        [SerializeField]
        private BoolReference subGoalsCompleted;
        /// <summary>
        /// Raised only from Check, on the pass where subGoalsCompleted goes from false to true.
        /// </summary>
        [HeaderInfo("Raised when all the subgoals are complete, but were not before")]
        [SerializeField]
        private UnityEvent onSubGoalsCompleted;
        /// <summary>
        /// Raised only from Check, on the pass where subGoalsCompleted goes from true back to
        /// false.
        /// </summary>
        [HeaderInfo("Raised when the subgoals were completed, but are no longer")]
        [SerializeField]
        private UnityEvent onSubGoalsNotCompleted;


        //Editor
        /// <summary>
        /// The conditions for this incident. Used to check conditions and raise an event on conditions 'met' or 'not met'
        /// </summary>
        [Space]
        [SubHeader("Conditions", order = 1)]
        [HeaderInfo("The conditions for this incident. Used to check conditions and raise an event on conditions 'met' or 'not met'", order = 2)]
        [SerializeField]
        protected List<ConditionEvent> conditions = new List<ConditionEvent>();

        /// <summary>
        /// The subgoals for this goal. neccessary for a complete incident, but do not complete a goal need to be completed to complete this goal.
        /// </summary>
        [HeaderInfo("The sub goals for this incident. Registers onsubgoalscomplete and onsubgoalsnotcomplete events. THIS GOAL IS NOT AUTOMATICALLY COMPLETE WHEN SUB GOALS ARE COMPLETE!", order = 2)]
        [SerializeField]
        private List<IncidentGoal> subGoals = new List<IncidentGoal>();


        /// <summary>
        /// The title for this goal, used in ui;
        /// </summary>
        //Editor
        [Space]
        [HeaderInfo("Texts ook voor opslaan in de service", order = 1)]
        [Tooltip("The title for this goal")]
        [SerializeField]
        protected StringReference title;
        public StringReference Title
        {
            get
            {
                DebugMessage.Log(debug, this, "Get Title");
                return title;
            }
        }







        /// <summary>
        /// A description for this goal, used in game feedback
        /// </summary>
        [Tooltip("A description for this goal")]
        [SerializeField]
        protected StringReference goalDescription;
        public StringReference Description
        {
            get
            {
                DebugMessage.Log(debug, this, "Get Description");
                return goalDescription;
            }
        }

        /// <summary>
        /// The amount of subgoals
        /// </summary>
        public int subGoalAmount
        {
            // Counts only the direct sub goals, not their nested sub goals. An empty list gives 0.
            get
            {
                DebugMessage.Log(debug, this, "Get subGoalAmount");

                return subGoals.Count;
            }
        }

        /// <summary>
        /// The amount of completed subgoals
        /// </summary>
        public int subGoalCompletedAmount
        {
            // Walks the direct sub goals and counts those whose isCompleted field is set, ignoring
            // stop-check and failed flags. For example, three sub goals with two completed returns
            // 2. The field is read directly, so no events fire.
            get
            {
                DebugMessage.Log(debug, this, "Get subGoalCompletedAmount");

                var completedSubGoalsAmount = 0;

                foreach (var subGoal in subGoals)
                {
                    if (subGoal.isCompleted)
                    {
                        completedSubGoalsAmount++;
                    }
                }

                return completedSubGoalsAmount;
            }
        }

        /// <summary>
        /// Checks if any subgoal has changed
        /// </summary>
        public bool subGoalChanged
        {
            // Stops at the first direct sub goal whose isChanged field is true. An empty list, or
            // one where no sub goal has changed, returns false. Nested sub goals are not searched.
            get
            {
                foreach (var subGoal in subGoals)
                {
                    if (subGoal.isChanged)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        [Space]
        [SubHeader("Status", order = 1)]
        [SerializeField]
        private bool isChanged;
        /// <summary>
        /// The number of seconds ResetChanged waits before clearing isChanged after it was set to
        /// true.
        /// </summary>
        [Tooltip("The delay in seconds before resetting the isChanged flag back to false")]
        [SerializeField]
        private FloatReference isChangedResetDelay;
        /// <summary>
        /// Handle of the pending delayed reset. Keeping it lets a new change cancel the old timer,
        /// so the delay restarts.
        /// </summary>
        private Coroutine resetIsChangedRoutine;
        public bool IsChanged
        {
            get
            {
                return isChanged;
            }

            // The field is set before the event fires, so listeners already read true. Setting
            // true raises the changed event and restarts the delayed reset. Setting false only
            // clears the field and leaves any pending reset running.
            set
            {
                isChanged = value;

                if (value)
                {
                    DebugMessage.Log(debug, this, "Raise On Changed Event");

                    OnGoalChangedEvent.OnInvoke(this);

                    ResetIsChanged();
                }
            }
        }

        [Space]
        [SerializeField]
        private bool isCompleted;
        public bool IsCompleted
        {
            get
            {
                return isCompleted;
            }

            // Events fire only on a real transition; setting the same value again raises nothing.
            // The event runs before the field is assigned, so listeners still read the old value.
            // If a listener throws, the assignment is skipped and a warning is logged, so the flag
            // stays unchanged.
            set
            {
                try
                {
                    if (!isCompleted && value)
                    {
                        DebugMessage.Log(debug, this, "Raise On Completed Event");

                        OnCompleteEvent.OnInvoke(this);
                    }

                    if (isCompleted && !value)
                    {
                        DebugMessage.Log(debug, this, "Raise On Not Completed Event");

                        OnNotCompleteEvent.OnInvoke(this);
                    }

                    isCompleted = value;
                }
                catch
                {
                    DebugMessage.LogWarning(true, this, "Cant set iscompleted");

                }
            }
        }


        [SerializeField]
        private bool isFailed;
        public bool IsFailed
        {
            get
            {
                return isFailed;
            }
            // Only the false-to-true transition raises the failed event. Clearing the flag raises
            // nothing. As with IsCompleted, the event runs before the assignment, and an exception
            // leaves the flag unchanged.
            set
            {
                try
                {
                    if (!isFailed && value)
                    {
                        DebugMessage.Log(debug, this, "Raise On Failed Event");

                        OnFailedEvent.OnInvoke(this);
                    }

                    isFailed = value;
                }
                catch
                {
                    DebugMessage.LogWarning(true, this, "Cant set isfailed");
                }
            }
        }

        [SerializeField]
        private bool stopCheck;
        public bool StopCheck
        {
            get
            {
                return stopCheck;
            }
            // Only the false-to-true transition raises the stop-check event. With no try block
            // here, an exception from a listener propagates and the flag keeps its old value.
            set
            {
                if (!stopCheck && value)
                {
                    DebugMessage.Log(debug, this, "Raise On Stop Check Event");

                    OnStopCheckEvent.OnInvoke(this);
                }

                stopCheck = value;
            }
        }







        [Space]
        //Editor
        [SubHeader("Events", order = 1)]
        [HeaderInfo("Raised when the goal is setting up", order = 2)]
        [SerializeField]
        private UnityEvent onSetup;
        [HeaderInfo("Raised when the goal is checked")]
        [SerializeField]
        private UnityEvent onCheck;

        [HeaderInfo("Raised when the goal has changed")]
        [SerializeField]
        private UnityEvent OnGoalChangedEvent;

        [HeaderInfo("Raised when the goal is completed")]
        [SerializeField]
        private UnityEvent OnCompleteEvent;

        [HeaderInfo("Raised when the goal was completed, but is no longer")]
        [SerializeField]
        private UnityEvent OnNotCompleteEvent;

        [HeaderInfo("Raised when the goal has failed")]
        [SerializeField]
        private UnityEvent OnFailedEvent;

        [HeaderInfo("Raised when the goal stops checkings")]
        [SerializeField]
        private UnityEvent OnStopCheckEvent;






        /// <summary>
        /// Returns a list of all  subgoals in this incident
        /// </summary>
        /// <returns></returns>
        public List<IncidentGoal> GetSubGoals()
        {
            // Returns the live list, not a copy, so callers that add or remove entries change this
            // goal's sub goals directly.
            DebugMessage.Log(debug, this, "Get Sub Goals");

            return subGoals;
        }

        /// <summary>
        /// Resets this goal, sets up every subgoal and raises the setup event
        /// </summary>
        public virtual IEnumerator Setup()
        {
            // The steps run in order. First this goal is published as current and its own state is
            // reset. Then each sub goal's Setup runs to completion, followed by a wait for the end
            // of the frame. Only after every sub goal is set up does onSetup fire, so a goal with
            // three sub goals spans at least three frames.
            DebugMessage.Log(debug, this, "Setup");

            currentIncidentGoal.value = this;

            Reset();

            foreach (var subGoal in subGoals)
            {
                yield return coroutineRunner.StartCoroutine(subGoal.Setup());

                yield return new WaitForEndOfFrame();
            }

            onSetup.OnInvoke(this);

            yield return null;
        }


        private Coroutine checkSubGoalRoutine;
        /// <summary>
        /// Cancels only the sub-goal Check coroutine most recently started by Check, since each new
        /// one overwrites the handle. The play-mode guard avoids stopping coroutines outside play
        /// mode. The handle is cleared in either case.
        /// </summary>
        public void StopChecking()
        {
            if (Application.isPlaying && checkSubGoalRoutine != null)
            {
                coroutineRunner.StopCoroutine(checkSubGoalRoutine);
            }
            checkSubGoalRoutine = null;
        }
        /// <summary>
        /// Evaluates all conditions in this list. raises any event. sets complete flag
        /// </summary>
        public virtual IEnumerator Check()
        {
            // Re-publishes this goal as current, because a sub goal's Setup or Check may have
            // overwritten the reference.
            DebugMessage.Log(debug, this, "Check");

            currentIncidentGoal.value = this;

            // Conditions are evaluated before any sub goal runs, so their events fire first.
            CheckConditions.Check(conditions);

            var completedSubGoalsAmount = 0;


            foreach (var subGoal in subGoals)
            {
                // Sub goals that have stopped checking or have failed are not run again.
                if (!subGoal.StopCheck && !subGoal.IsFailed)
                {
                    DebugMessage.Log(debug, this, "Check subgoal "+subGoal);

                    // Yielding on the started coroutine waits until the sub goal's whole Check has
                    // finished. The stored handle is what StopChecking cancels.
                    yield return checkSubGoalRoutine = coroutineRunner.StartCoroutine(subGoal.Check());

                    if (subGoal.isCompleted)
                    {
                        DebugMessage.Log(debug, this, "Subgoal " + subGoal + " is complete");
                        completedSubGoalsAmount ++;
                    }
                }
                else if(subGoal.stopCheck && subGoal.isCompleted)
                {
                    DebugMessage.Log(debug, this, "Subgoal " + subGoal + " is complete and stop check");
                    completedSubGoalsAmount++;
                }
                

            }

            // The shared flag is compared so the events fire only on a change. With three sub
            // goals all counted and the flag false, the flag becomes true and onSubGoalsCompleted
            // fires; on the next identical pass nothing fires. An empty sub-goal list gives 0 ==
            // 0, so the first Check marks the sub goals completed.
            if (completedSubGoalsAmount == subGoals.Count && !subGoalsCompleted.value)
            {
                DebugMessage.Log(debug, this, "Sub Goals completed.");
                subGoalsCompleted.value = true;
                onSubGoalsCompleted.OnInvoke(this);
            }
            else if (completedSubGoalsAmount != subGoals.Count && subGoalsCompleted.value)
            {
                DebugMessage.Log(debug, this, "Sub Goals no longer completed.");
                subGoalsCompleted.value = false;
                onSubGoalsNotCompleted.OnInvoke(this);

            }

            // Raised on every Check after the sub-goal pass, whether or not a flag changed.
            onCheck.OnInvoke(this);


            yield return null;


        }

        /// <summary>
        /// Resets all internal states in this component
        /// </summary>
        private void Reset()
        {
            // Unity also calls a method named Reset when the asset is reset in the inspector.
            DebugMessage.Log(debug, this, "Reset");

            try
            {

                // The fields are written directly, bypassing the property setters, so resetting
                // raises no changed, completed, failed or stop-check events.
                isChanged = false;

                isCompleted = false;

                isFailed = false;

                stopCheck = false;

                // If this or an earlier step throws, for example on a missing reference, the
                // remaining steps, including the condition reset, are skipped and only a warning
                // is logged.
                subGoalsCompleted.value = false;

                CheckConditions.ResetConditions(conditions);
            }
            catch
            {
                DebugMessage.LogWarning(true, this, "Cant reset");
            }

        }

        /// <summary>
        /// Stops any pending timer before starting a new one. Repeated changes therefore keep
        /// isChanged true until the delay has passed after the last change.
        /// </summary>
        private void ResetIsChanged()
        {
            DebugMessage.Log(debug, this, "Reset is changed");

            if (resetIsChangedRoutine != null)
            {
                coroutineRunner.StopCoroutine(resetIsChangedRoutine);
            }
            resetIsChangedRoutine = coroutineRunner.StartCoroutine(ResetChanged());
        }
        private IEnumerator ResetChanged()
        {
            // WaitForSeconds uses scaled game time. With a delay of 2 and changes at 0s and 1s,
            // the flag clears at 3s.
            yield return new WaitForSeconds(isChangedResetDelay.value);
            DebugMessage.Log(debug, this, "Resetting is changed value");
            isChanged = false;
            // Clearing the handle keeps a later ResetIsChanged from stopping a coroutine that has
            // already finished.
            resetIsChangedRoutine = null;
            yield return null;
        }
    }
}
