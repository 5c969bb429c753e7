using System;
using System.Collections;
using System.Collections.Generic;
using LANREVAN.Incidents;
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;
using UnityEngine;

namespace Tests.Incidents
{
    /// <summary>Incident assets as a designer makes them, and a way to run their coroutines to the end.</summary>
    public abstract class IncidentScene : Scene
    {
        protected static IncidentGoal Goal(string title, params IncidentGoal[] subGoals) => Goal<IncidentGoal>(title, subGoals);

        protected static T Goal<T>(string title, params IncidentGoal[] subGoals) where T : IncidentGoal
        {
            var goal = Asset<T>(title);
            goal.Title.value = title;
            goal.GetSubGoals().AddRange(subGoals);
            return goal;
        }

        protected static Incident Incident(string name, params IncidentGoal[] goals)
        {
            var incident = Asset<Incident>(name);
            incident.IncidentName.value = name;
            incident.Goals.AddRange(goals);
            return incident;
        }

        protected static RunT SetOf<RunT, T, VarT>(params T[] items) where RunT : RuntimeSet<T, VarT, RunT> where VarT : Variable<T, VarT>
        {
            var set = Asset<RunT>();
            set.SetItems(new List<T>(items));
            return set;
        }

        protected static IncidentRuntimeSet Incidents(params Incident[] items) => SetOf<IncidentRuntimeSet, Incident, IncidentVariable>(items);

        protected static IncidentGoalRuntimeSet Goals(params IncidentGoal[] items) => SetOf<IncidentGoalRuntimeSet, IncidentGoal, IncidentGoalVariable>(items);

        /// <summary>Points a Reference field at a variable asset, as the inspector does when "use constant" is off.</summary>
        protected static VarT Shared<T, VarT>(object owner, string field, VarT variable = null) where VarT : Variable<T, VarT> =>
            Link(owner, field, variable ?? Asset<VarT>(field));

        /// <summary>A condition event on the goal whose met event completes it, as the inspector wires it.</summary>
        protected static void CompleteWhen(IncidentGoal goal, BoolVariable flag)
        {
            var condition = Asset<BoolCondition>();
            Set(condition, "variableRefrence", flag);
            Set(condition, "value", true);
            var slot = EngineHost.Create<Condition>();
            slot.conditionVariable = condition;
            var e = EngineHost.Create<ConditionEvent>();
            Get<List<Condition>>(e, "conditions").Add(slot);
            Get<UnityEvent>(e, "OnConditionsAreMet").AddListener(() => goal.IsCompleted = true);
            Get<List<ConditionEvent>>(goal, "conditions").Add(e);
        }

        /// <summary>Runs a coroutine on the scriptable-object runner and steps frames until it has finished.</summary>
        protected static void Run(IEnumerator routine)
        {
            bool done = false;
            ScriptableObjectCoroutineRunner.Instance.StartCoroutine(Then(routine, () => done = true));
            if (!EngineHost.RunUntil(() => done, 10f)) throw new TimeoutException("routine did not finish");
        }

        static IEnumerator Then(IEnumerator routine, Action done)
        {
            yield return ScriptableObjectCoroutineRunner.Instance.StartCoroutine(routine);
            done();
        }
    }
}
