/*
 * Drives the incident system, the grade calculator and the states window against incidents built
 * in the test scene. The system test starts the check loop, waits on the shared setup flag,
 * follows one goal to completion through an alarm flag, and then stops the loop. Rounds are
 * counted through the system's end-of-check event. The grade test checks the share arithmetic, and
 * the window test ticks a goal toggle through the engine host's GUI.
 */
using System.Collections.Generic;
using LANREVAN.Incidents;
using LANREVAN.ModularSetup;
using UnityEngine;
using Xunit;

namespace Tests.Incidents
{
    public class IncidentSystemTests : IncidentScene
    {
        /// <summary>
        /// Builds a system whose incident collection reads the given set through its variable,
        /// since useConstant is off. It hands back the shared setup flag so tests can wait on it.
        /// The 0.5 s check wait sets the round rate that the round counts below rely on.
        /// </summary>
        static IncidentSystem System(IncidentRuntimeSet incidents, out BoolVariable scenarioIsSetup)
        {
            var system = Asset<IncidentSystem>();
            var collection = Get<IncidentRuntimeSetReference>(system, "incidentCollection");
            collection.useConstant = false;
            collection.variable = incidents;
            scenarioIsSetup = Shared<bool, BoolVariable>(system, "scenarioIsSetup");
            Get<FloatReference>(system, "incidentCheckWaitTime").value = 0.5f;
            return system;
        }

        [Fact]
        public void SystemSetsUpTheScenarioThenCompletesAnIncidentWhenItsGoalIsMet()
        {
            var alarm = Asset<BoolVariable>();
            var sub = Goal("sub");
            var raise = Goal("raise", sub);
            CompleteWhen(raise, alarm);
            var fire = Incident("fire", raise);
            var flood = Incident("flood", Goal("pump"));
            var system = System(Incidents(fire, flood), out var isSetup);
            var order = new List<string>();
            foreach (var incident in new[] { fire, flood })
                Get<UnityEvent>(incident, "onSetupIncident").AddListener(() => order.Add(incident.name));
            // Listeners record setup order. The expected list shows each incident set up before
            // its goals, and a sub-goal set up before the goal holding it.
            foreach (var goal in new[] { raise, sub, flood.Goals[0] })
                Get<UnityEvent>(goal, "onSetup").AddListener(() => order.Add(goal.name));
            var setUp = Count(Get<UnityEvent>(system, "onScenarioIsSetup"));
            var rounds = Count(Get<UnityEvent>(system, "OnEndCheckIncidents"));
            var completed = Count(Get<UnityEvent>(fire, "onCompleted"));

            system.StartSystem();
            Assert.True(EngineHost.RunUntil(() => isSetup.value, 2f));
            Assert.Equal(new[] { "fire", "sub", "raise", "flood", "pump" }, order);
            Assert.Equal(1, setUp());
            // With a 0.5 s wait, 1.2 s allows two rounds. The goal is still open because the alarm
            // is false.
            EngineHost.RunFor(1.2f);
            Assert.False(fire.IsComplete);
            Assert.Equal(2, rounds());

            alarm.SetValue(true);
            EngineHost.RunFor(2f);
            Assert.True(fire.IsComplete);
            Assert.Equal(1, fire.completedGoalsAmount);
            Assert.False(flood.IsComplete);
            Assert.Equal(1, completed());
            // 3.2 s in all at 0.5 s a round gives at most six rounds; the range also accepts five.
            Assert.InRange(rounds(), 5, 6);

            int last = rounds();
            // After StopSystem no further round may end, and setup must not run again.
            system.StopSystem();
            EngineHost.RunFor(1.5f);
            Assert.Equal(last, rounds());
            Assert.Equal(1, setUp());
        }

        [Fact]
        public void StartingAgainReplacesTheRunningCheckLoop()
        {
            var system = System(Incidents(Incident("fire", Goal("raise"))), out var isSetup);
            var rounds = Count(Get<UnityEvent>(system, "OnEndCheckIncidents"));
            system.StartSystem();
            EngineHost.RunFor(1f);
            // A second start while the first loop is still running. If both loops survived, the
            // round count over the next 2 s would roughly double.
            system.StartSystem();
            Assert.True(EngineHost.RunUntil(() => isSetup.value, 2f));
            int before = rounds();

            EngineHost.RunFor(2f);

            // At 0.5 s a round, 2 s gives about four rounds for a single loop.
            Assert.InRange(rounds() - before, 3, 4);
        }

        [Fact]
        public void GradeIsMaxGradeShareOfCompletedGoals()
        {
            var goals = new[] { Goal("a"), Goal("b"), Goal("c"), Goal("d") };
            // Three of the four goals are complete, so with maxGrade 10 the grade is 10 × 3/4 =
            // 7.5.
            for (int i = 0; i < 3; i++) goals[i].IsCompleted = true;
            var calculator = Asset<IncidentsGradeCalcuator>();
            calculator.debug = true;
            Set(calculator, "incidents", Incidents(Incident("fire", goals[0], goals[1]), Incident("flood", goals[2], goals[3])));
            Get<FloatReference>(calculator, "maxGrade").value = 10f;
            var grade = Shared<float, FloatVariable>(calculator, "grade");
            var target = Asset<FloatVariable>();

            // The first call writes the shared grade variable and the second writes the passed
            // target. With debug on, the sum is logged.
            calculator.CalculateGrade();
            calculator.CalculateGrade(target);

            Assert.Equal(7.5f, grade.value);
            Assert.Equal(7.5f, target.value);
            Assert.True(Logged("completed goals 3/4 = grade 7.5"));
        }

        [Fact]
        public void StatesWindowListsGoalsAndTickingOneCompletesItWithItsSubGoals()
        {
            var sub = Goal("sub");
            var raise = Goal("raise", sub);
            var fire = Incident("fire", raise, Goal("call"));
            Add<IncidentStatesGUI>("gui", g => Set(g, "incidents", Incidents(fire)));
            var completed = Count(Get<UnityEvent>(raise, "OnCompleteEvent"));
            var changed = Count(Get<UnityEvent>(raise, "OnGoalChangedEvent"));
            var stopped = Count(Get<UnityEvent>(raise, "OnStopCheckEvent"));

            EngineHost.Frame();
            // The labels list the title, then each goal with its sub-goals right after it, so
            // toggle 0 belongs to raise.
            Assert.Equal(new[] { "Incident States", "raise", "sub", "call" }, EngineHost.GuiLabels);
            EngineHost.ClickToggle(0);
            EngineHost.Frame();

            // Ticking raise marks it complete, changed and stopped, and passes completion and stop
            // down to its sub-goal. Each of raise's events fires once.
            Assert.True(raise.IsCompleted && raise.IsChanged && raise.StopCheck);
            Assert.True(sub.IsCompleted && sub.StopCheck);
            Assert.Equal((1, 1, 1), (completed(), changed(), stopped()));
            // Only fire's own goals count: raise is complete and call is not, so the amount is 1.
            Run(fire.CheckGoals());
            Assert.Equal(1, fire.completedGoalsAmount);
        }
    }
}
