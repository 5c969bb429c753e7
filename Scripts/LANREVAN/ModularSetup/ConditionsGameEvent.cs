/*
 * Game event that, after the normal raise, can reset its list of condition events and then checks
 * them once per raise through CheckConditions.
 */
using System.Collections.Generic;
using UnityEngine;
using LANREVAN.ModularSetup.Conditions;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/GameEvent/Conditions", order = -98)]
    public class ConditionsGameEvent : GameEvent
    {
        [Header("Conditions Game Event")]
        [HeaderInfo("Raises the OnEvent before the conditions are checked")]      
        [HeaderInfo("Checks the condition ONCE, delay and loops will NOT work"), Space]
        [HeaderInfo("Reset the responce flow values: conditionsAreMet; cancelConditionsAreMet; CheckedOnce; StartDelayCounter", order = 2)]
        [SerializeField]private BoolReference resetConditionsOnRaise;
        [SerializeField] private List<ConditionEvent> conditions = new List<ConditionEvent>();

        public override void Raise()
        {
            // Runs first, so onEvent and the listeners fire before the conditions; the conditions
            // are still checked when the base raise returns early because the event is disabled.
            base.Raise();

            DebugMessage.Log(debug, this, $"Check conditions");

            if (resetConditionsOnRaise.value)
                CheckConditions.ResetConditions(conditions);
            CheckConditions.Check(conditions);
        }
    }
}
