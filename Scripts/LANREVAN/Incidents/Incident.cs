/*
 * Keeps an incident's conditions and goals, sets the goals up one at a time, and later checks them
 * in repeated passes to track completion. SetupIncident resets and checks the conditions, raises
 * the setup event, then runs each goal's Setup coroutine in list order, with an end-of-frame wait
 * after each. CheckGoals checks the conditions again, then runs Check on each goal that is neither
 * failed nor stopped. It counts the completed goals and raises events when all goals first become
 * finished and when the incident first becomes complete. Setting IsChanged to true raises the
 * changed event and starts a timer that clears the flag after a delay. StopChecking stops the goal
 * check that is running and tells every goal to stop.
 */
using LANREVAN.ModularSetup;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LANREVAN.ModularSetup.Conditions;

namespace LANREVAN.Incidents
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Incidents/Incidents/Incident")]
    public class Incident : ScriptableObjectBase
    {
        [Header("Incident")]
        [SerializeField]
        public IncidentSystemReference incidentSystem;
        [Tooltip("This incident's type")]
        [SerializeField]
        protected IncidentTypeReference type;
        [SerializeField]
        protected DifficultyTypeRefrence difficulty;

        [Space(order = 0)]
        [SubHeader("Conditions", order = 1)]
        [HeaderInfo("The conditions for this incident. Used to check conditions and raise an event on conditions 'met' or 'not met'", order = 2)]
        [SerializeField]
        protected List<ConditionEvent> conditions = new List<ConditionEvent>();

        [Space(order = 0)]
        [SubHeader("Goals", order = 1)]
        [SerializeField]
        protected List<IncidentGoal> goals = new List<IncidentGoal>();

        [Space(order = 0)]
        [SubHeader("Texts", order = 1)]
        [Tooltip("The name for this incident")]
        [SerializeField]
        protected StringReference incidentName = new StringReference();
        [Tooltip("The description for this incident")]
        [SerializeField]
        protected StringReference incidentDescription = new StringReference();

        [Space(order = 0)]
        [SubHeader("Status", order = 1)]
        [SerializeField]
        private bool isChanged;
        [Tooltip("The delay in seconds before resetting the isChanged flag back to false")]
        [SerializeField]
        private FloatReference isChangedResetDelay;
        /// <summary>
        /// Handle of the pending ResetChanged routine, so a new change can cancel it and restart
        /// the delay instead of running two resets.
        /// </summary>
        Coroutine resetIsChangedRoutine;
        /// <summary>
        /// Completed-goal count from the previous CheckGoals pass; it starts at 0, so the first
        /// pass with any completed goal sets IsChanged.
        /// </summary>
        int lastCompletedActionsAmount;

        [Tooltip("Has the incident been completed?")]
        [SerializeField]
        [ReadOnly]
        protected bool isComplete;
        /// <summary>
        /// Result of the previous pass; kept so onAllGoalsCompletedFailedOrStopped fires only when
        /// this goes from false to true.
        /// </summary>
        [SerializeField]
        [ReadOnly]
        private bool allGoalsCompletedFailedOrStopped;

        [Space(order = 0)]
        [SubHeader("Check Goal Status", order = 1)]
        [Tooltip("The current goal being checked")]
        [SerializeField]
        [ReadOnly]
        private IncidentGoal currentGoal;
        [Tooltip("Is the current goal completed?")]
        [SerializeField]
        [ReadOnly]
        private bool currentGoalIsCompleted;

        [Space]
        [SubHeader("Events")]
        [HeaderInfo("Raised before setting up the goals")]
        [SerializeField]
        private UnityEvent onSetupIncident;
        [SerializeField]
        private UnityEvent onCompleted;
        [SerializeField]
        private UnityEvent onChangedEvent;
        [SerializeField]
        private UnityEvent onAllGoalsCompletedFailedOrStopped;

        /// <summary>
        /// Handle of the goal Check coroutine that is running now, so StopChecking can stop it
        /// partway through a pass.
        /// </summary>
        Coroutine goalcheckcoroutine;

        public IncidentTypeReference Type { get { DebugMessage.Log(debug, this, "Get type"); return type; } }
        public DifficultyTypeRefrence Difficulty { get { DebugMessage.Log(debug, this, "Get difficulty"); return difficulty; } }

        public StringReference IncidentName { get { DebugMessage.Log(debug, this, "Get incidentName"); return incidentName; } }
        public StringReference IncidentDescription { get { DebugMessage.Log(debug, this, "Get incidentDescription"); return incidentDescription; } }

        public List<IncidentGoal> Goals { get { DebugMessage.Log(debug, this, "Get Goals"); return goals; } set { DebugMessage.Log(debug, this, "Set Goals"); goals = value; } }
        public int goalsAmount { get { return goals.Count; } }
        /// <summary>
        /// Both counts walk the whole goal list on every read; nothing is cached.
        /// </summary>
        public int completedGoalsAmount { get { int i = 0; foreach (IncidentGoal goal in goals) { if (goal.IsCompleted) i++; } return i; } }
        public int failedGoalsAmount { get { int i = 0; foreach (IncidentGoal goal in goals) { if (goal.IsFailed) i++; } return i; } }
        /// <summary>
        /// Assigning true raises onChangedEvent and restarts the reset timer; assigning false only
        /// clears the field, with no event.
        /// </summary>
        public bool IsChanged { get { DebugMessage.Log(debug, this, "Get isChanged"); return isChanged; } set { isChanged = value; 
                    if (value)
                {
                    DebugMessage.Log(debug, this, "Raise On Changed Event"); onChangedEvent.OnInvoke(this); ResetIsChanged();
                            }
                
            } }
        public bool IsComplete { get { DebugMessage.Log(debug, this, "Get isComplete"); return isComplete; } }

        /// <summary>
        /// The conditions are reset before they are checked so that state from an earlier run does
        /// not carry over. Goals are set up strictly in sequence, each waited on and followed by an
        /// end-of-frame wait, which spreads the setup over several frames.
        /// </summary>
        public IEnumerator SetupIncident()
        {
            DebugMessage.Log(debug, this, "Setup Incident");

            CheckConditions.ResetConditions(conditions);
            CheckConditions.Check(conditions);
            onSetupIncident.OnInvoke(this);
            DebugMessage.Log(debug, this, "Setup goals");

            foreach (IncidentGoal goal in goals)
            {
                currentGoal = goal;
                yield return coroutineRunner.StartCoroutine(currentGoal.Setup());
                DebugMessage.Log(debug, this, "Setup done : " + currentGoal);

                yield return new WaitForEndOfFrame();
            }
        }

        internal void StopChecking()
        {
            // Coroutines are stopped only in play mode; outside it, only the stored handle is
            // cleared.
            if (Application.isPlaying)
            {
                if (goalcheckcoroutine != null)
                {
                    coroutineRunner.StopCoroutine(goalcheckcoroutine);
                }
            }
            goalcheckcoroutine = null;
            // Every goal is told to stop, even when no check coroutine was running.
            foreach (IncidentGoal goal in goals)
            {
                goal.StopChecking();
            }
        }

        public IEnumerator CheckGoals()
        {
            DebugMessage.Log(debug, this, "Check goals");

            CheckConditions.Check(conditions);

            // Starts true, and any goal still active sets it false. With an empty goal list it
            // stays true and completedActions equals Count (0 == 0), so the incident counts as
            // complete.
            bool checkAllGoalsCompletedFailedOrStopped = true;
            int completedActions = 0;

            foreach (IncidentGoal goal in goals)
            {
                // Failed goals are never checked or counted. Stopped goals are not checked again,
                // but a stopped goal that is completed still counts.
                if (!goal.IsFailed && ! goal.StopCheck)
                {
                    currentGoal = goal;
                    // The same Coroutine is stored and yielded, so the loop waits for this goal's
                    // Check to finish before it moves to the next goal.
                    yield return goalcheckcoroutine = coroutineRunner.StartCoroutine(currentGoal.Check());
                    DebugMessage.Log(debug, this, "Check done : " + currentGoal);

                    currentGoalIsCompleted = currentGoal.IsCompleted;
                    if (currentGoalIsCompleted) completedActions++;
                }
                else if (goal.StopCheck && goal.IsCompleted)
                {
                    completedActions++;
                }

                // This reads the goal's state after the check above, so a goal that has just
                // finished does not hold the flag false.
                if (! goal.StopCheck && !goal.IsCompleted && !goal.IsFailed)
                {
                    checkAllGoalsCompletedFailedOrStopped = false;
                }

                yield return new WaitForEndOfFrame();
            }
            // Raised only on the false-to-true transition, not again on later passes that stay
            // finished.
            if (!allGoalsCompletedFailedOrStopped && checkAllGoalsCompletedFailedOrStopped)
            {
                onAllGoalsCompletedFailedOrStopped.OnInvoke(this);
            }
            allGoalsCompletedFailedOrStopped = checkAllGoalsCompletedFailedOrStopped;

            bool oldIsComplete = isComplete;            
            // Example: 3 goals with 2 completed gives false. This can drop back to false if a goal
            // stops counting as completed, and onCompleted fires only on the false-to-true edge.
            isComplete = (goals.Count == completedActions);
            DebugMessage.Log(debug, this, completedActions + "/" + goals.Count + " completed actions");

            // Example: previous count 1 and current count 2 sets IsChanged true, which raises the
            // event and restarts the reset timer; equal counts assign false, which clears the flag
            // at once.
            IsChanged = !(lastCompletedActionsAmount == completedActions);
            lastCompletedActionsAmount = completedActions;            

            if (!oldIsComplete && isComplete)
            {
                onCompleted.OnInvoke(this);
            }
        }

        void ResetIsChanged()
        {
            DebugMessage.Log(debug, this, "Reset is changed");
            if (resetIsChangedRoutine != null) coroutineRunner.StopCoroutine(resetIsChangedRoutine);
            resetIsChangedRoutine = coroutineRunner.StartCoroutine(ResetChanged());
        }

        /// <summary>
        /// Waits for the configured delay, then clears the flag and the handle, so the next
        /// ResetIsChanged does not try to stop a finished routine.
        /// </summary>
        IEnumerator ResetChanged()
        {
            yield return new WaitForSeconds(isChangedResetDelay.value);
            DebugMessage.Log(debug, this, "Resetting is changed value");
            isChanged = false;
            resetIsChangedRoutine = null;
            yield return null;
        }

        /// <summary>
        /// Runs the base Disable first, then resets the conditions so their state does not survive
        /// into the next use.
        /// </summary>
        public override void Disable()
        {
            base.Disable();
            CheckConditions.ResetConditions(conditions);
        }

    }
}
