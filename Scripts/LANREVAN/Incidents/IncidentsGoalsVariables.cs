/*
 * Declares the variable assets for goal types and goals. The goal variable's methods each copy one
 * property of the goal it holds into a target variable or runtime set passed in.
 */
using LANREVAN.ModularSetup;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LANREVAN.Incidents
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Incidents/Variables/IncidentGoalType")]
    public class IncidentGoalTypeVariable : Variable<IncidentGoalType, IncidentGoalTypeVariable>
    {
    }

    [CreateAssetMenu(menuName = "ScriptableObjects/Incidents/Variables/IncidentGoal")]
    public class IncidentGoalVariable : Variable<IncidentGoal, IncidentGoalVariable>
    {
        /// <summary>
        /// Each Get method reads the current value and writes into the target, so a null value
        /// throws before the target is changed.
        /// </summary>
        public void GetGoalChanged(BoolVariable target)
        {
            DebugMessage.Log(debug, this, "Get Goal changed in " + target);
            target.value = value.IsChanged;
        }

        public void GetSubGoalChanged(BoolVariable target)
        {
            DebugMessage.Log(debug, this, "Get sub goal changed in " + target);
            target.value = value.subGoalChanged;
        }

        public void GetSubGoalAmount(IntVariable target)
        {
            DebugMessage.Log(debug, this, "Get sub goal amount in " + target);
            target.value = value.subGoalAmount;
        }

        public void GetGoalTitle(StringVariable target)
        {
            DebugMessage.Log(debug, this, "Get goal title in " + target);
            target.value = value.Title.value;
        }

        public void GetSubGoals(IncidentGoalRuntimeSet target)
        {
            DebugMessage.Log(debug, this, "Get subgoals in " + target);
            // The set receives a new list built from the sub-goals, not the collection that
            // GetSubGoals returns.
            target.SetItems(new List<IncidentGoal>(value.GetSubGoals()));
        }

        public void GetSubGoalsCompletedAmount(IntVariable target)
        {
            DebugMessage.Log(debug, this, "Get sub goal completed amount in " + target);
            target.value = value.subGoalCompletedAmount;
        }

        public void GetGoalType(IncidentGoalTypeVariable target)
        {
            DebugMessage.Log(debug, this, "Get Goal Type in" + target);
            target.value = value.Type.value;
        }
    }
}
