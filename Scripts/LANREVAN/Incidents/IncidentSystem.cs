/*
 * Runs a collection of incidents. Starting the system marks the scenario as not set up and sets up
 * every incident in turn. It then marks the scenario set up, raises an event, and begins a loop.
 * Each round of that loop waits a fixed time, runs each incident's CheckGoals one after another,
 * and then raises an end-of-check event. Stopping the system halts the loop and the incident check
 * in progress, then asks every incident to stop its goals.
 */
using LANREVAN.ModularSetup;
using System.Collections;
using UnityEngine;

namespace LANREVAN.Incidents
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Incidents/Systems/Incident System")]
    public class IncidentSystem : SystemBase
    {
        [Header("Incident System")]
        [HeaderInfo("System that requires waiting, every incident is setup with a wait after every goal setup to prevent lag spikes. check scenarioIsSetup for when to continue, or use onScenarioIsSetup UnityEvent")]
        [SerializeField]
        private IncidentRuntimeSetReference incidentCollection;
        [SerializeField]
        private BoolReference scenarioIsSetup;

        [Space]
        [Tooltip("The delay between checking for a change in the incidents")]
        [SerializeField]
        private FloatReference incidentCheckWaitTime;

        [Header("Events", order = 0)]
        [HeaderInfo("Event raised when the system is done setting up the incidents")]
        [SerializeField]
        private UnityEvent onScenarioIsSetup;
        [HeaderInfo("Event for behaviour every time after checking the incidents", order = 1)]
        [SerializeField]
        private UnityEvent OnEndCheckIncidents;

        private Coroutine checkIncidentsCoroutine;
        private Coroutine checkIncidentGoalsCoroutine;

        public override void StartSystem()
        {
            // Cleared before the base start so that anything reading it sees false until every
            // incident has finished setting up.
            scenarioIsSetup.value = false;
            base.StartSystem();
            coroutineRunner.StartCoroutine(SetupIncidents());
        }

        public IEnumerator SetupIncidents()
        {
            DebugMessage.Log(debug, this, "Setup incidents");

            foreach (Incident incident in incidentCollection.value)
            {
                yield return coroutineRunner.StartCoroutine(incident.SetupIncident());
            }

            scenarioIsSetup.value = true;
            onScenarioIsSetup.OnInvoke(this);
            // If an earlier checking loop is still stored, it is stopped before a new one starts,
            // so two loops never run at once.
            if (checkIncidentsCoroutine != null) StopCheckingIncidents();

            DebugMessage.Log(debug, this, "Start checking incidents");
            checkIncidentsCoroutine = coroutineRunner.StartCoroutine(CheckIncidents());
        }

        IEnumerator CheckIncidents()
        {
            // isSystemRunning is read only at the top of each round, so a round already past its
            // wait still runs fully unless its coroutine is stopped directly, as
            // StopCheckingIncidents does.
            while (isSystemRunning)
            {
                yield return new WaitForSeconds(incidentCheckWaitTime.value);
                DebugMessage.Log(debug, this, "Check incidents");
                foreach (Incident incident in incidentCollection.value)
                {
                    // Only the newest incident's coroutine is held, so stopping it stops that
                    // incident's CheckGoals pass.
                    yield return checkIncidentGoalsCoroutine = coroutineRunner.StartCoroutine(incident.CheckGoals());
                }
                OnEndCheckIncidents.OnInvoke(this);
            }
            yield return null;
        }

        public override void StopSystem()
        {
            StopCheckingIncidents();
            base.StopSystem();
        }

        void StopCheckingIncidents()
        {
            if (Application.isPlaying)
            {
                if (checkIncidentsCoroutine != null)
                {
                    coroutineRunner.StopCoroutine(checkIncidentsCoroutine);
                }
                if (checkIncidentGoalsCoroutine != null)
                {
                    coroutineRunner.StopCoroutine(checkIncidentGoalsCoroutine);
                }
            }
            checkIncidentsCoroutine = null;
            checkIncidentGoalsCoroutine = null;

            // Any exception while stopping the incidents is logged as a warning instead of
            // propagating, so StopSystem still reaches base.StopSystem.
            try
            {
                DebugMessage.Log(debug, this, "Stop check incidents");

                foreach (Incident incident in incidentCollection.value)
                {
                    incident.StopChecking();
                }
            }
            catch (System.Exception ex)
            {
                DebugMessage.LogWarning(debug, this, ex.ToString());
            }
        }
    }

}
