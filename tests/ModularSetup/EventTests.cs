/*
 * Tests the game event asset and the components and assets that respond to it, with all timing
 * driven by the engine host's simulated clock. The tests cover listener order, disabling at either
 * end and lifecycle messages. They also cover listeners that delay, lerp or repeat, a condition
 * check tied to raising, and asset events that wait on a bool, repeat or debounce. Counts read
 * through Count functions show exactly how many times each event fired.
 */
using System.Collections.Generic;
using LANREVAN.ModularSetup;
using UnityEngine;
using Xunit;

namespace Tests.ModularSetup
{
    public class EventTests : Scene
    {
        [Fact]
        public void GameEventReachesOnEventThenListenersInReverseOrder()
        {
            var gameEvent = Asset<GameEvent>();
            var order = new List<string>();
            Get<UnityEvent>(gameEvent, "onEvent").AddListener(() => order.Add("asset"));
            foreach (var name in new[] { "first", "second" })
                Add<OnRaiseGameEventListener>(name, l => { l.gameEvent = gameEvent; l.OnEvent.AddListener(() => order.Add(name)); });

            gameEvent.Raise();

            Assert.Equal(new[] { "asset", "second", "first" }, order);
        }

        [Fact]
        public void DisabledEventOrListenerRaisesNothing()
        {
            var gameEvent = Asset<GameEvent>();
            var listener = Add<OnRaiseGameEventListener>("listener", l => l.gameEvent = gameEvent);
            var heard = Count(listener.OnEvent);

            gameEvent.IsDisabled = true;
            gameEvent.Raise();
            gameEvent.IsDisabled = false;
            listener.SetDisabled(true);
            gameEvent.Raise();
            listener.SetDisabled(false);
            gameEvent.Raise();

            Assert.Equal(1, heard());
        }

        [Fact]
        public void ListenerLeavesTheEventWhenDisabled()
        {
            var gameEvent = Asset<GameEvent>();
            var listener = Add<OnRaiseGameEventListener>("listener", l => l.gameEvent = gameEvent);

            // Disabling the component must remove it from the event's listener list.
            listener.enabled = false;

            Assert.Empty(gameEvent.listeners);
        }

        [Fact]
        public void LifecycleComponentsFireAtTheirMessage()
        {
            var go = new GameObject("object");
            // The object is inactive while its components are added, so Awake and OnEnable wait
            // until SetActive(true). Start waits for the next frame, and OnDestroy runs after the
            // frame that follows Destroy.
            go.SetActive(false);
            var fired = new List<string>();
            go.AddComponent<OnAwakeGameEvent>().OnAwake.AddListener(() => fired.Add("awake"));
            go.AddComponent<OnEnableGameEvent>().onEnable.AddListener(() => fired.Add("enable"));
            go.AddComponent<OnStartGameEvent>().OnStart.AddListener(() => fired.Add("start"));
            go.AddComponent<OnDisableGameEvent>().onDisable.AddListener(() => fired.Add("disable"));
            go.AddComponent<OnDestroyGameEvent>().onDestroy.AddListener(() => fired.Add("destroy"));

            go.SetActive(true);
            EngineHost.Frame();
            Object.Destroy(go);
            EngineHost.Frame();

            Assert.Equal(new[] { "awake", "enable", "start", "disable", "destroy" }, fired);
            // The quit component is added only after the lifecycle check, so its single call comes
            // from EngineHost.Quit alone.
            var quit = Count(Get<UnityEvent>(Add<OnApplicationQuitGameEvent>("quit"), "onApplicationQuit"));
            EngineHost.Quit();
            Assert.Equal(1, quit());
        }

        /// <summary>
        /// Switches the reference from its constant to a fresh variable, so the test can read what
        /// the component writes.
        /// </summary>
        static FloatVariable Float(FloatReference reference)
        {
            var variable = Asset<FloatVariable>();
            reference.useConstant = false;
            reference.variable = variable;
            return variable;
        }

        [Fact]
        public void DelayedListenerRaisesAfterItsDelayUnlessStopped()
        {
            var gameEvent = Asset<GameEvent>();
            var listener = Add<OnRaiseGameEventListenerDelayed>("delayed", l =>
            {
                l.gameEvent = gameEvent;
                Get<FloatReference>(l, "delayInSeconds").value = 0.5f;
            });
            var heard = Count(listener.OnEvent);

            gameEvent.Raise();
            // With a 0.5 s delay, nothing is heard at 0.4 s and one call is heard by 0.6 s.
            EngineHost.RunFor(0.4f);
            Assert.Equal(0, heard());
            EngineHost.RunFor(0.2f);
            Assert.Equal(1, heard());
            gameEvent.Raise();
            // StopRaise cancels the pending raise, and the zero-delay raise then supplies the one
            // extra call, bringing the total to 2.
            listener.StopRaise();
            listener.OnEventRaised(0f);
            EngineHost.RunFor(1f);

            Assert.Equal(2, heard());
        }

        [Fact]
        public void LerpListenerMovesItsValueOverTheDurationBothWays()
        {
            var gameEvent = Asset<GameEvent>();
            FloatVariable current = null;
            var listener = Add<OnRaiseGameEventListenerLerp>("lerp", l =>
            {
                l.gameEvent = gameEvent;
                Get<FloatReference>(l, "lerpDuration").value = 1f;
                Get<FloatReference>(l, "endValue").value = 10f;
                current = Float(Get<FloatReference>(l, "currentValue"));
            });

            gameEvent.Raise();
            EngineHost.RunFor(0.5f);
            // Halfway through the 1 s lerp toward 10, the value must lie between 3 and 7; after
            // 1.1 s it must be exactly 10.
            Assert.InRange(current.value, 3f, 7f);
            EngineHost.RunFor(0.6f);
            Assert.Equal(10f, current.value);
            // Reversing runs back to the starting value, 0, the default of the fresh variable.
            listener.OnEventRaisedReversed();
            EngineHost.RunFor(1.1f);

            Assert.Equal(0f, current.value);
        }

        [Fact]
        public void RepeatingListenerRaisesItsRepeatsThenStops()
        {
            var gameEvent = Asset<GameEvent>();
            var listener = Add<OnRaiseGameEventListenerRepeating>("repeating", l =>
            {
                l.gameEvent = gameEvent;
                Get<FloatReference>(l, "intervalInSeconds").value = 0.5f;
                Get<IntReference>(l, "repeatsAmount").value = 2;
            });
            var heard = Count(listener.OnEvent);

            gameEvent.Raise();
            // The first call comes at once on Raise, not after the first interval.
            Assert.Equal(1, heard());
            // A raise during an active run adds nothing: with 2 repeats every 0.5 s, the total
            // after 2 s is 1 + 2 = 3.
            gameEvent.Raise();
            EngineHost.RunFor(2f);
            Assert.Equal(3, heard());
            // With 0 repeats the run goes on until it is stopped: in 1.1 s that gives one
            // immediate call plus calls at 0.5 s and 1.0 s, 3 more and 6 in total. After
            // StopRepeating no further calls come.
            Get<IntReference>(listener, "repeatsAmount").value = 0;
            gameEvent.Raise();
            EngineHost.RunFor(1.1f);
            listener.StopRepeating();
            EngineHost.RunFor(1f);

            Assert.Equal(6, heard());
            // Exactly one error is expected in the log over the whole run.
            Assert.Single(EngineHost.Errors);
        }

        [Fact]
        public void ConditionsEventChecksItsConditionsOnceAfterRaising()
        {
            var gameEvent = Asset<ConditionsGameEvent>();
            var flag = Asset<BoolVariable>();
            // Builds a condition event over a single check that flag is true, so the event reacts
            // to flag alone.
            var e = SystemTests.Event(SystemTests.Slot(SystemTests.IsTrue(flag)));
            e.checkOnce.value = true;
            Get<System.Collections.Generic.List<LANREVAN.ModularSetup.Conditions.ConditionEvent>>(gameEvent, "conditions").Add(e);
            var order = new List<string>();
            Get<UnityEvent>(gameEvent, "onEvent").AddListener(() => order.Add("event"));
            Get<UnityEvent>(e, "OnConditionsAreMet").AddListener(() => order.Add("met"));
            Get<UnityEvent>(e, "OnConditionsAreNotMet").AddListener(() => order.Add("not met"));

            gameEvent.Raise();
            flag.SetValue(true);
            // checkOnce has already used its one check, so this raise logs only "event" although
            // flag is now true.
            gameEvent.Raise();
            Get<BoolReference>(gameEvent, "resetConditionsOnRaise").value = true;
            // Resetting on raise lets the condition be checked again, so "met" follows the third
            // "event".
            gameEvent.Raise();

            Assert.Equal(new[] { "event", "not met", "event", "event", "met" }, order);
        }

        [Fact]
        public void DelayedAssetEventWaitsForItsBoolAndLeavesTheRunnerRunning()
        {
            var delayed = Asset<DelayedGameEvent>();
            var flag = Asset<BoolVariable>();
            var target = Get<BoolReference>(delayed, "targetValue");
            target.useConstant = false;
            target.variable = flag;
            var raised = Count(Get<UnityEvent>(delayed, "onEvent"));
            var repeating = Asset<RepeatingGameEvent>();
            Get<FloatReference>(repeating, "intervalInSeconds").value = 0.5f;
            var repeats = Count(Get<UnityEvent>(repeating, "onEvent"));
            // The repeating asset fires once at once and then every 0.5 s, so about 1.3 s of run
            // time gives 3 calls. After StopRepeating the count stays at 3.
            repeating.Raise();

            delayed.RaiseDelayed(flag);
            // No raise while flag is false. After flag turns true, the event fires within one
            // frame and only once, even across the following second.
            EngineHost.RunFor(0.3f);
            Assert.Equal(0, raised());
            flag.SetValue(true);
            EngineHost.Frame();
            Assert.Equal(1, raised());
            EngineHost.RunFor(1f);

            Assert.Equal(1, raised());
            Assert.Equal(3, repeats());
            repeating.StopRepeating();
            EngineHost.RunFor(1f);
            Assert.Equal(3, repeats());
        }

        [Fact]
        public void DelayedFloatEventRaisesOnceAfterTheLastRaise()
        {
            var delayed = Asset<DelayedGameEventFloat>();
            Get<FloatReference>(delayed, "delay").value = 0.5f;
            var raised = Count(Get<UnityEvent>(delayed, "onEvent"));

            delayed.Raise();
            EngineHost.RunFor(0.3f);
            // Raising again at 0.3 s restarts the 0.5 s wait: nothing at 0.7 s, one call by 0.9 s,
            // 0.6 s after the second raise.
            delayed.Raise();
            EngineHost.RunFor(0.4f);
            Assert.Equal(0, raised());
            EngineHost.RunFor(0.2f);
            Assert.Equal(1, raised());
            // The argument replaces the stored delay, so the call comes within the following 0.2
            // s.
            delayed.Raise(0.1f);
            EngineHost.RunFor(0.2f);

            Assert.Equal(2, raised());
        }
    }
}
