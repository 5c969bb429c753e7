/*
 * Checks the incident and goal condition assets by reading their _isMet flag after filling their
 * private fields by name, as the inspector would. Goals and incidents come from IncidentScene. One
 * test wraps a condition in a Condition slot and a ConditionEvent to see CheckConditions.Check
 * raise OnConditionsAreMet only after the goal completes. Another advances time through EngineHost
 * so that a goal's changed flag can clear.
 */
using System.Collections.Generic;
using LANREVAN.Incidents;
using LANREVAN.Incidents.Conditions;
using LANREVAN.Interaction.UI;
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;
using LANREVAN.UI;
using UnityEngine;
using Xunit;

namespace Tests.Incidents
{
    public class ConditionTests : IncidentScene
    {
        /// <summary>
        /// Reads the flag directly, so every assert sees the condition's evaluation without going
        /// through a ConditionEvent.
        /// </summary>
        static bool Met(ConditionBase condition) => condition._isMet;

        [Fact]
        public void GoalStateConditionRaisesItsEventWhenTheGoalIsInTheState()
        {
            var goal = Goal("raise");
            var condition = Asset<IncidentGoalStateCondition>();
            Set(condition, "refrence", goal);
            var slot = EngineHost.Create<Condition>();
            slot.conditionVariable = condition;
            var e = EngineHost.Create<ConditionEvent>();
            Get<List<Condition>>(e, "conditions").Add(slot);
            var met = Count(Get<UnityEvent>(e, "OnConditionsAreMet"));

            // The first check runs while the goal is still open and must not raise the event, so
            // the count of 1 comes from the second check alone.
            CheckConditions.Check(new List<ConditionEvent> { e });
            goal.IsCompleted = true;
            CheckConditions.Check(new List<ConditionEvent> { e });
            Assert.Equal(1, met());

            var states = new Dictionary<IncidentGoalStateValue, bool>();
            // Each state is tried on the completed goal, and only IsComplete may hold, so a
            // condition that ignores checkState would fail here.
            foreach (IncidentGoalStateValue state in System.Enum.GetValues(typeof(IncidentGoalStateValue)))
            {
                Set(condition, "checkState", state);
                states[state] = Met(condition);
            }
            Assert.True(states[IncidentGoalStateValue.IsComplete]);
            Assert.False(states[IncidentGoalStateValue.IsFailed] || states[IncidentGoalStateValue.IsChanged]
                || states[IncidentGoalStateValue.IsStopped] || states[IncidentGoalStateValue.IsNotComplete]);

            // checkState is still the last enum value the loop set, and that value is expected to
            // be met by an open goal but not once the goal is failed.
            goal.IsCompleted = false;
            Assert.True(Met(condition));
            goal.IsFailed = true;
            Assert.False(Met(condition));
            // Stopping the goal and then asking for IsStopped is met, and the same holds for
            // IsChanged.
            goal.StopCheck = true;
            Set(condition, "checkState", IncidentGoalStateValue.IsStopped);
            Assert.True(Met(condition));
            goal.IsChanged = true;
            Set(condition, "checkState", IncidentGoalStateValue.IsChanged);
            Assert.True(Met(condition));
        }

        [Fact]
        public void IncidentStateConditionReadsCompleteAndChanged()
        {
            var incident = Incident("fire");
            var condition = Asset<IncidentStateCondition>();
            Set(condition, "refrence", incident);
            // With checkState left at its default, the condition follows completeness: false at
            // first, true once isComplete is set.
            Assert.False(Met(condition));
            Set(incident, "isComplete", true);
            Assert.True(Met(condition));

            // Switching to IsChanged ignores the completed flag, so only the IsChanged property
            // makes it true again.
            Set(condition, "checkState", IncidentStateCondition.IncidentValue.IsChanged);
            Assert.False(Met(condition));
            incident.IsChanged = true;
            Assert.True(Met(condition));
        }

        [Fact]
        public void GoalSetStateConditionIsMetWhenEveryGoalIsInOneOfTheStates()
        {
            var done = Goal("done");
            done.IsCompleted = true;
            var failed = Goal("failed");
            failed.IsFailed = true;
            var open = Goal("open");
            var condition = Asset<IncidentGoalRuntimeSetStateCondition>();
            var set = Goals(done, failed);
            Set(condition, "variableRefrence", set);
            var states = Get<List<IncidentGoalStateValue>>(condition, "checkStates");
            states.AddRange(new[] { IncidentGoalStateValue.IsComplete, IncidentGoalStateValue.IsFailed });

            // Each goal must match at least one listed state, so done and failed together pass.
            Assert.True(Met(condition));
            // Adding an open goal fails until it is stopped and IsStopped is added to the accepted
            // states.
            set.Add(open);
            Assert.False(Met(condition));
            open.StopCheck = true;
            states.Add(IncidentGoalStateValue.IsStopped);
            Assert.True(Met(condition));
            // An empty set has no goal that breaks the rule, so it is expected to be met.
            set.Clear();
            Assert.True(Met(condition));
        }

        [Fact]
        public void GoalSetNotCompleteConditionIsMetWhileEveryGoalIsOpen()
        {
            var condition = Asset<IncidentGoalRuntimeSetStateCondition>();
            Set(condition, "variableRefrence", Goals(Goal("raise"), Goal("call")));
            Get<List<IncidentGoalStateValue>>(condition, "checkStates").Add(IncidentGoalStateValue.IsNotComplete);
            // Two fresh goals are neither complete nor failed, so IsNotComplete holds for both.
            Assert.True(Met(condition));
        }

        [Fact]
        public void GoalChangedConditionIsMetWhileAnyGoalOfTheSetIsChanged()
        {
            var changing = Goal("changing");
            // With a reset delay of 1 second, stepping 1.1 seconds is expected to clear IsChanged
            // again.
            Get<FloatReference>(changing, "isChangedResetDelay").value = 1f;
            var condition = Asset<IncidentRuntimeSetGoalChangedCondition>();
            // The changing goal sits in the second incident, so the condition has to look through
            // every incident's goals.
            Set(condition, "variableRefrence", Incidents(Incident("fire", Goal("still")), Incident("flood", changing)));

            Assert.False(Met(condition));
            changing.IsChanged = true;
            Assert.True(Met(condition));
            EngineHost.RunFor(1.1f);
            Assert.False(Met(condition));
        }

        [Fact]
        public void EqualityConditionsCompareReferenceAndValueVariableFirst()
        {
            // The constant refrence and value start out equal and give a match. Setting
            // variableValue to b overrides value, so a against b fails. Setting variableRefrence
            // to b also matches again, which shows that both variable fields take precedence over
            // their constants.
            void Check<T, VarT>(ConditionVariable<T, VarT> condition, T a, T b) where VarT : Variable<T, VarT>
            {
                Set(condition, "refrence", a);
                Set(condition, "value", a);
                Assert.True(Met(condition));
                var value = Asset<VarT>();
                value.value = b;
                Set(condition, "variableValue", value);
                Assert.False(Met(condition));
                var reference = Asset<VarT>();
                reference.value = b;
                Set(condition, "variableRefrence", reference);
                Assert.True(Met(condition));
            }

            Check(Asset<IncidentCondition>(), Incident("fire"), Incident("flood"));
            Check(Asset<IncidentGoalCondition>(), Goal("raise"), Goal("call"));
            Check(Asset<DifficultyTypeCondition>(), Asset<DifficultyType>("easy"), Asset<DifficultyType>("hard"));
            Check(Asset<UIDataIsCondition>(), Asset<ObjectInteractionUIData>("open"), Asset<ObjectInteractionUIData>("close"));
        }
    }
}
