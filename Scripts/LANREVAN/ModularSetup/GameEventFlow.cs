/*
 * Component that runs a list of condition events as a flow. StartEventFlow can reset the list,
 * then a coroutine calls CheckConditions.Check on the whole list every physics step until it
 * returns true. RestartEventFlow cancels a running flow before starting again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LANREVAN.ModularSetup.Conditions;

namespace LANREVAN.ModularSetup
{
    public class GameEventFlow : MonoBehaviourBase
    {       
        [Header("Game Event Flow", order = 0)]
        [HeaderInfo("The game event flow listener is used to raise events in a certain flow. The component wil continue checking the conditions for each element in the responce flow until all are either cancelled or used once. Or is cancelled by using the CancelEventFlow event", order = 1)]
        [HeaderInfo("Reset the responce flow values: conditionsAreMet; cancelConditionsAreMet; CheckedOnce; StartDelayCounter", order = 2)]
        [SerializeField] private BoolReference resetConditionsOnRaise;
        public List<ConditionEvent> responceFlow = new List<ConditionEvent>();

        private Coroutine eventFlowCoroutine;

        public void StartEventFlow()
        {
            DebugMessage.Log(debug, this, "On Raised");
            // This only warns; the start below still runs, and eventFlowCoroutine is replaced with
            // the new handle.
            if (eventFlowCoroutine != null)
                DebugMessage.LogWarning(debug, this, "This event flow is already started");

            //Reset the conditions
            if (resetConditionsOnRaise.value)
            {
                DebugMessage.Log(debug, this, "Reset Conditions");
                // The reset happens before the coroutine starts, so the first check sees the
                // cleared state.
                CheckConditions.ResetConditions(responceFlow);
            }

            //StartFlow
            DebugMessage.Log(debug, this, "Start Event flow");
            eventFlowCoroutine = StartCoroutine(HandleEventflow(responceFlow));
        }

        public void RestartEventFlow()
        {
            DebugMessage.Log(debug, this, $"Restart event flow");
            if (eventFlowCoroutine != null)
                CancelEventFlow();
            else
                DebugMessage.Log(debug, this, $"Flow was not started yet");

            StartEventFlow();
        }
        public void CancelEventFlow() 
        {
            DebugMessage.Log(debug, this, "Cancel event flow");
            // Stops every coroutine started on this component, not only the flow;
            // eventFlowCoroutine keeps its old handle, so a later restart still takes the cancel
            // branch.
            StopAllCoroutines();
        }

        private IEnumerator HandleEventflow(List<ConditionEvent> targetEventFlow)
        {
            DebugMessage.Log(debug, this, "Handle event flow");
            // WaitForFixedUpdate ties the checks to the physics rate; for example, at a 0.02 s
            // fixed timestep that is 50 checks a second.
            while (!CheckConditions.Check(targetEventFlow))
            {
                DebugMessage.Log(debug, this, "Checking event flow");
                yield return new WaitForFixedUpdate();
            }

            DebugMessage.Log(debug, this, "Stop Checking GameEventFlowListener: All conditions are either cancelled or met");
            yield return null;
        }
    }
}
