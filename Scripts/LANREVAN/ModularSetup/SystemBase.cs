/*
 * A ScriptableObject system that, once started, polls its condition events on a coroutine hosted
 * by coroutineRunner, waiting conditionCheckDelay real-time seconds between checks. StartSystem
 * sets the running flag, replaces any earlier check coroutine and raises onStartSystem; StopSystem
 * halts it, clears the flag and raises onStopSystem. When Unity disables the asset, Disable stops
 * a running system and resets the conditions.
 */
using LANREVAN.ModularSetup.Conditions;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/System/Base System", order = -97)]
    public class SystemBase : ScriptableObjectBase // Create an (empty) system
    {
        [Header("System"), ReadOnly, SerializeField] public bool isSystemRunning = false;

        [HeaderInfo("The conditions for this system. Used to check conditions and raise an event on conditions 'met' or 'not met'", order = 1)]
        public List<ConditionEvent> conditions = new List<ConditionEvent>();

        // SUB HEADER Condition Checks

        [Space(order = -1),SubHeader("Conditions", order = 0), SerializeField] private FloatReference conditionCheckDelay;

        internal Coroutine checkConditionsCoroutine;

        // SUB HEADER Events
        [Space(order = -1), SubHeader("Events"), SerializeField] private UnityEvent onStartSystem;
        [SerializeField] private UnityEvent onStopSystem;

        #region Start / Stop System from code
        public virtual void StartSystem()
        {
            DebugMessage.Log(debug, this, "Start System");
            // Must be set before StartCoroutine: the coroutine tests this flag at once, and while
            // it is false it would end without a single check.
            isSystemRunning = true;

            // If the system is already checking conditions, stop checking
            try
            {
                // A restart would otherwise leave two check loops; any exception from stopping is
                // swallowed.
                coroutineRunner.StopCoroutine(checkConditionsCoroutine);
            }
            catch
            { }

            // Start checking conditions with the conditionCheckDelay value and the conditions list
            checkConditionsCoroutine = coroutineRunner.StartCoroutine(CheckConditions(conditions));
            onStartSystem.OnInvoke(this);
        }

        public virtual void StopSystem()
        {
            DebugMessage.Log(debug, this, "Stop System");

            // Outside play mode no coroutine is stopped, but the handle is still cleared below.
            if (Application.isPlaying && checkConditionsCoroutine != null)
            {
                DebugMessage.Log(debug, this, "Stop coroutine runner conditionscheck");
                coroutineRunner.StopCoroutine(checkConditionsCoroutine);
            }
            checkConditionsCoroutine = null;

            isSystemRunning = false;
            onStopSystem.OnInvoke(this);
        }
        #endregion

        #region Check Conditions
        public IEnumerator CheckConditions(List<ConditionEvent> conditions) // Coroutine to check the conditions in the given condition list
        {
            // Both tests are re-read on each wake, so clearing the flag ends the loop even without
            // StopCoroutine, and an empty list ends it at once.
            while (isSystemRunning && conditions.Count > 0) // While running and there are conditions
            {
                LANREVAN.ModularSetup.Conditions.CheckConditions.Check(conditions); // Check and raise the events

                // A realtime wait ignores Time.timeScale; with a delay of 0.5 the conditions are
                // checked about twice a second even while paused.
                yield return new WaitForSecondsRealtime(conditionCheckDelay.value);
            }
            yield return null;
        }
        #endregion

        #region Reset To Default

        private void OnDisable()
        {
            DebugMessage.Log(debug, this, "OnDisable");
            Disable();
        }

        public override void Disable() // On Game Stop, disables the system
        {
            base.Disable(); // Call the base version too, otherwise no debugging

            // StopSystem, and so onStopSystem, runs only for a running system; the conditions are
            // reset either way.
            if (isSystemRunning)
            {
                DebugMessage.Log(debug, this, "Reset");
                StopSystem();
            }

            LANREVAN.ModularSetup.Conditions.CheckConditions.ResetConditions(conditions);
        }

        public void OnDisableScriptableObjects(ScriptableObjectRuntimeSet targetList)
        {
            DebugMessage.Log(debug, this, "On Disable Scriptable Objects from list: " + targetList);
            targetList.DisableScriptableObjects();
        }
        #endregion
    }
}
