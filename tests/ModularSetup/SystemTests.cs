/*
 * Exercises condition slots, condition events, event lists, systems and event flows by building
 * them from fresh assets and driving them through the scene host's simulated time. Three helpers
 * build the pieces: Slot wraps a condition with its AND/OR type and opposite flag, IsTrue binds a
 * bool condition to a variable, and Event fills an event's conditions list. Each test wires
 * counters onto the UnityEvents and advances time with RunFor, Frame or Frames. It then asserts
 * how many times each event fired.
 */
using System.Collections.Generic;
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;
using UnityEngine;
using Xunit;

namespace Tests.ModularSetup
{
    public class SystemTests : Scene
    {
        /// <summary>
        /// Builds a slot around a condition. Type decides how the slot joins its neighbours, and
        /// opposite inverts its result, as the combination cases below expect.
        /// </summary>
        internal static Condition Slot(ConditionBase condition, ConditionType type = ConditionType.AND, bool opposite = false)
        {
            var slot = EngineHost.Create<Condition>();
            slot.conditionVariable = condition;
            slot.type = type;
            slot.useOpposite.value = opposite;
            return slot;
        }

        /// <summary>
        /// Binds the condition to the variable and sets the compared value to true by field name,
        /// so the condition is met once the variable holds true. Callers may overwrite value
        /// afterwards, as the combination test does.
        /// </summary>
        internal static BoolCondition IsTrue(BoolVariable variable)
        {
            var condition = Asset<BoolCondition>();
            Set(condition, "variableRefrence", variable);
            Set(condition, "value", true);
            return condition;
        }

        /// <summary>
        /// Appends the slots to the event's conditions list. With no slots the list stays empty,
        /// and the combination test expects an empty list to count as met.
        /// </summary>
        internal static ConditionEvent Event(params Condition[] slots)
        {
            var e = EngineHost.Create<ConditionEvent>();
            Get<List<Condition>>(e, "conditions").AddRange(slots);
            return e;
        }

        [Fact]
        public void SystemPollsItsConditionsOnRealTimeAndStops()
        {
            var flag = Asset<BoolVariable>();
            var system = Asset<SystemBase>();
            // Polling every 0.5 s gives more than one check per 1 s run. With raiseOnChangeOnly
            // set, repeated checks of a steady true flag still raise OnConditionsAreMet only once.
            Get<FloatReference>(system, "conditionCheckDelay").value = 0.5f;
            var e = Event(Slot(IsTrue(flag)));
            e.raiseOnChangeOnly.value = true;
            system.conditions.Add(e);
            var met = Count(Get<UnityEvent>(e, "OnConditionsAreMet"));
            var started = Count(Get<UnityEvent>(system, "onStartSystem"));

            system.StartSystem();
            EngineHost.RunFor(1f);
            // The flag is still false, so a full second of polling raises nothing.
            Assert.Equal(0, met());
            flag.SetValue(true);
            EngineHost.RunFor(1f);
            Assert.Equal(1, met());

            // After StopSystem, the false-then-true toggle and another second of time must not
            // reach the event. The count stays at one, and onStartSystem fired once for the single
            // start.
            system.StopSystem();
            flag.SetValue(false);
            flag.SetValue(true);
            EngineHost.RunFor(1f);

            Assert.Equal(1, met());
            Assert.Equal(1, started());
            Assert.False(system.isSystemRunning);
        }

        [Fact]
        public void RestartKeepsOneLoopAndDisablingTheAssetStopsTheSystem()
        {
            var system = Asset<SystemBase>();
            Get<FloatReference>(system, "conditionCheckDelay").value = 0.5f;
            var e = Event();
            system.conditions.Add(e);
            var met = Count(Get<UnityEvent>(e, "OnConditionsAreMet"));
            var stopped = Count(Get<UnityEvent>(system, "onStopSystem"));
            // other sits in a runtime set that is handed to OnDisableScriptableObjects, which the
            // test expects to stop it.
            var other = Asset<SystemBase>();
            other.conditions.Add(Event());
            var systems = Asset<ScriptableObjectRuntimeSet>();
            systems.Add(other);

            // Starting twice in a row must leave a single polling loop. At a 0.5 s delay, the test
            // takes three raises within 0.75 s as that single loop's count.
            system.StartSystem();
            system.StartSystem();
            EngineHost.RunFor(0.75f);
            Assert.Equal(3, met());
            other.StartSystem();
            // Disabling through the set stops other, and destroying the asset stops system itself.
            // Another second adds no raises, and onStopSystem fires once.
            system.OnDisableScriptableObjects(systems);
            Object.Destroy(system);
            EngineHost.RunFor(1f);

            Assert.Equal(3, met());
            Assert.Equal(1, stopped());
            Assert.False(other.isSystemRunning);
        }

        [Fact]
        public void SlotsCombineByAndOrAndOpposite()
        {
            // yes has its compared value overwritten to false, so it is met against its fresh
            // variable. no compares a fresh variable with true and fails.
            var yes = IsTrue(Asset<BoolVariable>());
            Set(yes, "value", false);
            var no = IsTrue(Asset<BoolVariable>());
            const ConditionType AND = ConditionType.AND, OR = ConditionType.OR;
            // Each case pairs an expected result with a slot list. An empty list is met, opposite
            // flips a single slot, and two AND slots need both to pass. The last case expects a
            // passing OR slot to make the list met despite a failing AND slot, while two failing
            // OR slots alone are not met.
            var cases = new (bool met, Condition[] slots)[]
            {
                (true, new Condition[0]),
                (true, new[] { Slot(yes) }),
                (false, new[] { Slot(no) }),
                (true, new[] { Slot(no, AND, true) }),
                (false, new[] { Slot(yes, AND, true) }),
                (false, new[] { Slot(yes), Slot(no) }),
                (true, new[] { Slot(yes), Slot(no, OR) }),
                (false, new[] { Slot(no, OR), Slot(no, OR) }),
                (true, new[] { Slot(no, OR), Slot(yes, OR), Slot(no) }),
            };

            foreach (var (met, slots) in cases)
            {
                // The static check on a plain list and the property on an event built from the
                // same slots must agree for every case.
                Assert.Equal(met, CheckConditions.IsMet(new List<Condition>(slots)));
                Assert.Equal(met, Event(slots).ConditionsAreMet);
            }
        }

        [Fact]
        public void ConditionEventRaisesEveryCheckOrOnlyOnChange()
        {
            var flag = Asset<BoolVariable>();
            // every raises on each check, while change raises only when the outcome switches.
            // counts holds the met and not-met counters for every, then for change.
            var every = Event(Slot(IsTrue(flag)));
            var change = Event(Slot(IsTrue(flag)));
            change.raiseOnChangeOnly.value = true;
            var counts = new List<System.Func<int>>();
            foreach (var e in new[] { every, change })
                foreach (var name in new[] { "OnConditionsAreMet", "OnConditionsAreNotMet" })
                    counts.Add(Count(Get<UnityEvent>(e, name)));

            // Over false, false, true, true, false, every sees two met and three not-met checks.
            // change is expected to raise each event once.
            foreach (var value in new[] { false, false, true, true, false })
            {
                flag.SetValue(value);
                every.CheckConditions();
                change.CheckConditions();
            }

            Assert.Equal(new[] { 2, 3, 1, 1 }, counts.ConvertAll(c => c()));
        }

        [Fact]
        public void ConditionEventHonoursCheckOnceStartDelayAndCancel()
        {
            var done = Asset<BoolVariable>();
            var once = Event();
            once.checkOnce.value = true;
            var delayed = Event();
            // delayed waits 0.15 s before it starts raising, and cancelled stops once done turns
            // true.
            Get<FloatReference>(delayed, "startDelay").value = 0.15f;
            var cancelled = Event();
            Get<List<Condition>>(cancelled, "cancelConditions").Add(Slot(IsTrue(done)));
            var onceMet = Count(Get<UnityEvent>(once, "OnConditionsAreMet"));
            var delayedMet = Count(Get<UnityEvent>(delayed, "OnConditionsAreMet"));
            var cancelledMet = Count(Get<UnityEvent>(cancelled, "OnConditionsAreMet"));
            var cancel = Count(Get<UnityEvent>(cancelled, "OnCancelConditionsAreMet"));

            // Runs five 0.1 s frames, each followed by a check of all three events. done turns
            // true on the third pass, before that pass's checks.
            for (int i = 0; i < 5; i++)
            {
                EngineHost.Frame(0.1f);
                if (i == 2) done.SetValue(true);
                foreach (var e in new[] { once, delayed, cancelled }) e.CheckConditions();
            }
            // Resetting the check-once event lets it raise a second time, which gives the expected
            // two.
            once.ResetConditions();
            once.CheckConditions();

            Assert.Equal(2, onceMet());
            // The start delay holds back the early checks, so only three of delayed's five checks
            // raise. The cancelled event raises met three times and its cancel event once, and it
            // keeps cancelConditionsAreMet set.
            Assert.Equal(3, delayedMet());
            Assert.Equal(3, cancelledMet());
            Assert.Equal(1, cancel());
            Assert.True(cancelled.cancelConditionsAreMet);
        }

        [Fact]
        public void EventListRunsInOrderAndEndsWhenEveryEventIsDone()
        {
            var first = Asset<BoolVariable>();
            // The leader's condition and cancel condition both watch first. Once first is true,
            // the leader is met and cancelled in the same check.
            var leader = Event(Slot(IsTrue(first)));
            Get<List<Condition>>(leader, "cancelConditions").Add(Slot(IsTrue(first)));
            var follower = Event();
            // follower has no conditions, waits for the event before it, and runs only once.
            follower.waitForLast.value = true;
            follower.checkOnce.value = true;
            var followed = Count(Get<UnityEvent>(follower, "OnConditionsAreMet"));
            var list = new List<ConditionEvent> { leader, follower };

            // With first false the leader is not done, so the list is unfinished and the follower
            // has not fired.
            Assert.False(CheckConditions.Check(list));
            Assert.Equal(0, followed());
            first.SetValue(true);
            // After first turns true the follower fires, yet Check still reports false. Only the
            // next Check, with both events finished, returns true.
            Assert.False(CheckConditions.Check(list));
            Assert.Equal(1, followed());
            Assert.True(CheckConditions.Check(list));
            // ResetConditions clears the leader's cancel flag and the follower's checked-once flag
            // so the list can run again.
            CheckConditions.ResetConditions(list);
            Assert.False(leader.cancelConditionsAreMet || follower.checkedOnce);
        }

        [Fact]
        public void EventFlowPollsUntilCancelledAndRestartsAfresh()
        {
            var flag = Asset<BoolVariable>();
            var done = Asset<BoolVariable>();
            var e = Event(Slot(IsTrue(flag)));
            e.raiseOnChangeOnly.value = true;
            Get<List<Condition>>(e, "cancelConditions").Add(Slot(IsTrue(done)));
            // Adds a GameEventFlow on a new object named flow, with e as its only response.
            var flow = Add<GameEventFlow>("flow", f => f.responceFlow.Add(e));
            var met = Count(Get<UnityEvent>(e, "OnConditionsAreMet"));
            var cancel = Count(Get<UnityEvent>(e, "OnCancelConditionsAreMet"));

            // Starting the flow polls e across frames. With raiseOnChangeOnly set, the true flag
            // gives one raise within two frames.
            flow.StartEventFlow();
            flag.SetValue(true);
            EngineHost.Frames(2);
            Assert.Equal(1, met());
            // Once the flow is cancelled it no longer polls, so toggling the flag and running
            // frames leaves the count at one.
            flow.CancelEventFlow();
            flag.SetValue(false);
            EngineHost.Frames(2);
            flag.SetValue(true);
            EngineHost.Frames(2);
            Assert.Equal(1, met());
            // With resetConditionsOnRaise on, RestartEventFlow is expected to raise met again at
            // once, before any frame runs.
            Get<BoolReference>(flow, "resetConditionsOnRaise").value = true;
            flow.RestartEventFlow();
            Assert.Equal(2, met());
            // Setting done meets the cancel condition, which fires OnCancelConditionsAreMet once
            // across five further frames.
            done.SetValue(true);
            EngineHost.Frames(5);

            Assert.Equal(1, cancel());
        }
    }
}
