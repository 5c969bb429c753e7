/*
 * Checks the deprecated for-each loop over an incident set, the variable getters that count
 * completed goals, and the container and switch that pass an incident on. The loop test records
 * each incident name through the onItem event, then reads the values left over from the last
 * incident. The switch options are made by reflection because their type is only reachable through
 * the option list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LANREVAN.Depricated;
using LANREVAN.Incidents;
using LANREVAN.ModularSetup;
using UnityEngine;
using Xunit;

namespace Tests.Incidents
{
    public class LoopTests : IncidentScene
    {
        [Fact]
        public void DeprecatedIncidentLoopCopiesEachIncidentsData()
        {
            var done = Goal("raise");
            done.IsCompleted = true;
            var failed = Goal("call");
            failed.IsFailed = true;
            var type = Asset<IncidentType>("kitchen");
            var fire = Incident("fire", done, failed, Goal("leave"));
            Get<IncidentTypeReference>(fire, "type").value = type;
            var goalSet = Asset<IncidentGoalRuntimeSet>();
            var names = new List<string>();
            var loop = Add<ForEachIncidentRuntimeSet>("loop", l =>
            {
                Set(l, "targetRuntimeSet", Incidents(Incident("flood"), fire));
                Set(l, "currentIncidentGoalsRuntimeSet", goalSet);
                Get<UnityEvent>(l, "onItem").AddListener(() => names.Add(Get<StringReference>(l, "currentIncidentName").value));
            });

            // One pass raises onItem for each incident in set order. Afterward the current fields
            // keep the last incident's data, here fire's.
            loop.OnForEach();

            Assert.Equal(new[] { "flood", "fire" }, names);
            Assert.Same(type, Get<IncidentTypeReference>(loop, "currentIncidentType").value);
            Assert.Equal(fire.Goals, goalSet.GetItems());
            // fire has three goals: raise is completed, call is failed and leave is open, so the
            // amounts are 3, 1 and 1.
            Assert.Equal((3, 1, 1), (Get<IntReference>(loop, "currentIncidentGoalsAmount").value,
                Get<IntReference>(loop, "currentIncidentCompletedGoalsAmount").value, Get<IntReference>(loop, "currentIncidentFailedGoalsAmount").value));
            Assert.True(Logged("[DEPRICATED use component version]On For Each"));
        }

        [Fact]
        public void VariableGettersCountCompletedGoalsAndSeeSubGoalChanges()
        {
            var sub = Goal("sub");
            sub.IsCompleted = true;
            var raise = Goal("raise", sub, Goal("other"));
            var fire = Incident("fire", raise, sub);
            var incident = Asset<IncidentVariable>();
            incident.value = fire;
            var goal = Asset<IncidentGoalVariable>();
            goal.value = raise;
            var number = Asset<IntVariable>();
            var flag = Asset<BoolVariable>();
            var results = new List<object>();
            void Read(Action call, Func<object> result) { call(); results.Add(result()); }

            // fire's goals are raise and sub, and only sub is complete, giving 1. raise's
            // sub-goals are sub and other, which again gives 1.
            Read(() => incident.GetGoalsCompleteAmount(number), () => number.value);
            Read(() => goal.GetSubGoalsCompletedAmount(number), () => number.value);
            sub.IsChanged = true;
            // Setting sub's changed flag is what GetSubGoalChanged then reports as true.
            Read(() => goal.GetSubGoalChanged(flag), () => flag.value);

            Assert.Equal(new object[] { 1, 1, true }, results);
        }

        [Fact]
        public void ContainerAndSwitchHandOnTheIncident()
        {
            var fire = Incident("fire");
            var flood = Incident("flood");
            var container = Add<IncidentContainer>("container");
            var variable = Asset<IncidentVariable>();
            variable.value = fire;
            // SetTarget keeps the variable's incident, fire. After the variable moves to flood,
            // GetTarget writes fire back.
            container.SetTarget(variable);
            variable.value = flood;
            container.GetTarget(variable);
            Assert.Same(fire, variable.value);

            var chosen = new List<string>();
            var component = Add<IncidentSwitchComponent>("switch");
            var options = Get<IList>(Get<IncidentSwitch>(component, "switch"), "switchOptions");
            foreach (var incident in new[] { fire, flood })
            {
                // The option type is the list's generic element type, so EngineHost.Create is
                // closed over it by reflection and invoked as a static method.
                var option = typeof(EngineHost).GetMethod("Create").MakeGenericMethod(options.GetType().GetGenericArguments()[0]).Invoke(null, null);
                Get<IncidentReference>(option, "option").value = incident;
                Get<UnityEvent>(option, "onOption").AddListener(() => chosen.Add(incident.name));
                options.Add(option);
            }

            // An option fires when its incident matches, whether passed directly or through a
            // variable holding fire. An incident that is not among the options raises nothing.
            component.RunSwitch(flood);
            component.RunSwitch(variable);
            component.RunSwitch(Incident("other"));
            Assert.Equal(new[] { "flood", "fire" }, chosen);
        }
    }
}
