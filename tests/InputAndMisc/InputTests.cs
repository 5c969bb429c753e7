/*
 * Exercises the input layer by building PlayerInputSystem and action assets through the inspector
 * helpers, driving keys, buttons and axes through EngineHost, and asserting how often each
 * action's OnInputUsed and OnInputNotUsed events fire. Each test starts a system with a poll delay
 * and a list of actions, then advances frames or simulated time before checking counters, linked
 * variables and flags. Later tests cover KeySwitch cases, mouse timing actions, and ButtonInput
 * long presses and priority locks, which are set through static calls.
 */
using System.Collections.Generic;
using Explain;
using LANREVAN.Input;
using LANREVAN.ModularSetup;
using UnityEngine;
using Xunit;
using static Tests.InputAndMisc.Inspector;

namespace Tests.InputAndMisc
{
    public class InputTests : Scene
    {
        /// <summary>
        /// Builds the system the way the inspector would: the delay goes into the constant of the
        /// inputUpdateDelayInSeconds reference, and the actions are appended to the private
        /// inputActions list in argument order.
        /// </summary>
        static PlayerInputSystem System(float delay, params InputAction[] actions)
        {
            var system = Asset<PlayerInputSystem>();
            Constant(system, "inputUpdateDelayInSeconds", delay);
            Get<List<InputAction>>(system, "inputActions").AddRange(actions);
            return system;
        }

        /// <summary>
        /// Creates an action asset of type T and stores the input identifier in the constant of
        /// inputAxisName. The object parameter lets this one helper take a KeyCode for key actions
        /// or a button or axis name string for the others.
        /// </summary>
        static T Action<T>(object input, string name = null) where T : InputAction
        {
            var action = Asset<T>(name);
            Constant(action, "inputAxisName", input);
            return action;
        }

        /// <summary>
        /// Returns one reader per edge event, so a test can compare (used, notUsed) tuples after
        /// each step.
        /// </summary>
        static (System.Func<int> used, System.Func<int> notUsed) Edges(InputAction action) =>
            (Count(Get<UnityEvent>(action, "OnInputUsed")), Count(Get<UnityEvent>(action, "OnInputNotUsed")));

        [Fact]
        public void InputSystemPollsKeysButtonsAndAxesRaisingOnEdgesUntilStopped()
        {
            var held = Action<KeyInputAction>(KeyCode.E);
            Enum(held, "keyState", 1); // Pressed
            // Uses the same key as held but leaves keyState at its default value, so one physical
            // press shows how the chosen state changes the edges reported.
            var down = Action<KeyInputAction>(KeyCode.E);
            var button = Action<ButtonInputAction>("Jump");
            Enum(button, "buttonState", 1); // ButtonDown
            var buttonUp = Action<ButtonInputAction>("Jump");
            Enum(buttonUp, "buttonState", 2); // ButtonUp
            // An AnyInputAction with an empty name; the assertions below show that a key press
            // still gives it a used edge and the release gives it a not-used edge.
            var any = Action<AnyInputAction>("");
            var axis = Action<AxisInputAction>("Vertical");
            var forward = Asset<FloatVariable>();
            // Binds axisValue to forward, so the assertions read the polled axis through the
            // variable.
            Link(axis, "axisValue", forward);
            var system = System(0f, held, down, button, buttonUp, any, axis);
            var (heldUsed, heldNotUsed) = Edges(held);
            var (downUsed, downNotUsed) = Edges(down);
            var (buttonUsed, _) = Edges(button);
            var (buttonUpUsed, _) = Edges(buttonUp);
            var (anyUsed, anyNotUsed) = Edges(any);
            var (axisUsed, axisNotUsed) = Edges(axis);
            // Starts as true so that a false value afterwards proves the listener ran and read the
            // flag.
            bool flagDuringEvent = true;
            // Reads inputActionUsed from inside the OnInputUsed callback. The asserts below show
            // the flag is still false while the event is raised and true afterwards, so listeners
            // cannot rely on it during the event.
            Get<UnityEvent>(held, "OnInputUsed").AddListener(() => flagDuringEvent = Get<BoolReference>(held, "inputActionUsed").value);

            system.StartSystem();
            EngineHost.PressKey(KeyCode.E);
            EngineHost.PressButton("Jump");
            EngineHost.SetAxis("Vertical", -0.5f);
            // All three inputs stay held for three frames, yet each used edge fires once rather
            // than once per frame, as the tuples below check.
            EngineHost.Frames(3);

            Assert.Equal((1, 0), (heldUsed(), heldNotUsed()));
            // The default-state action reports used and then not-used while E is still down,
            // whereas held stays in the used state.
            Assert.Equal((1, 1), (downUsed(), downNotUsed()));
            // buttonUp, set to state 2, has not fired yet because Jump is still down.
            Assert.Equal((1, 0), (buttonUsed(), buttonUpUsed()));
            Assert.Equal((1, 0), (anyUsed(), anyNotUsed()));
            Assert.Equal((1, 0), (axisUsed(), axisNotUsed()));
            Assert.Equal(-0.5f, forward.value);
            Assert.True(Get<BoolReference>(held, "inputActionUsed").value);
            Assert.False(flagDuringEvent);

            EngineHost.ReleaseKey(KeyCode.E);
            EngineHost.ReleaseButton("Jump");
            EngineHost.SetAxis("Vertical", 0f);
            EngineHost.Frames(2);
            Assert.Equal((1, 1), (heldUsed(), heldNotUsed()));
            Assert.Equal((1, 1), (anyUsed(), anyNotUsed()));
            Assert.Equal((1, 1), (axisUsed(), axisNotUsed()));
            // Releasing Jump gives buttonUp exactly one used edge.
            Assert.Equal(1, buttonUpUsed());
            Assert.Equal(0f, forward.value);

            // After StopSystem no new edges appear: pressing E again over three frames leaves
            // held's count at 1, and isSystemRunning reads false.
            system.StopSystem();
            EngineHost.PressKey(KeyCode.E);
            EngineHost.Frames(3);
            Assert.Equal(1, heldUsed());
            Assert.False(system.isSystemRunning);
        }

        [Fact]
        public void PollDelayPacesThePolls()
        {
            var axis = Action<AxisInputAction>("Horizontal");
            var value = Asset<FloatVariable>();
            Link(axis, "axisValue", value);
            System(0.5f, axis).StartSystem();

            EngineHost.SetAxis("Horizontal", 1f);
            // With 0.5 seconds between polls, the variable still holds 0 at 0.4 s, and by 0.6 s a
            // poll has copied the axis value 1.
            EngineHost.RunFor(0.4f);
            Assert.Equal(0f, value.value);
            EngineHost.RunFor(0.2f);
            Assert.Equal(1f, value.value);
        }

        [Fact]
        public void KeysActionWritesTheFirstMatchingKeyAndKeySwitchRunsItsCases()
        {
            // KeyCode.None goes into inputAxisName; the list entries built below carry the keys
            // that this action checks.
            var keys = Action<KeysInputAction>(KeyCode.None);
            // Two entries, A before B, both with keyState 1; the first assertion shows that list
            // order decides which key is written when both are down.
            foreach (var (key, state) in new[] { (KeyCode.A, 1), (KeyCode.B, 1) })
            {
                var entry = AddElement(keys, "keys");
                Set(entry, "key", key);
                Enum(entry, "keyState", state);
            }
            var current = Asset<KeyCodeVariable>();
            Link(keys, "currentUsedKey", current);

            // The switch reads currentKey from the same variable the action writes as
            // currentUsedKey.
            var keySwitch = Add<KeySwitch>("switch", s => Link(s, "currentKey", current));
            var heard = new List<string>();
            // Two cases share B, so one key can run several cases.
            foreach (var (key, name) in new[] { (KeyCode.A, "A"), (KeyCode.B, "B1"), (KeyCode.B, "B2") })
            {
                var option = AddElement(keySwitch, "cases");
                Constant(option, "optionKey", key);
                Get<UnityEvent>(option, "onOption").AddListener(() => heard.Add(name));
            }
            var any = Count(Get<UnityEvent>(keySwitch, "onAnyCase"));
            Get<UnityEvent>(keys, "OnInputUsed").AddListener(keySwitch.RunSwitch);
            System(0f, keys).StartSystem();

            // B is pressed before A, yet A is written because its entry comes first in the list.
            EngineHost.PressKey(KeyCode.B);
            EngineHost.PressKey(KeyCode.A);
            EngineHost.Frame();

            Assert.Equal(KeyCode.A, current.value);
            Assert.Equal(new[] { "A" }, heard);

            // Releasing both keys and then pressing B alone on a later frame gives B a fresh used
            // edge.
            EngineHost.ReleaseKey(KeyCode.A);
            EngineHost.ReleaseKey(KeyCode.B);
            EngineHost.Frame();
            EngineHost.PressKey(KeyCode.B);
            EngineHost.Frame();

            Assert.Equal(KeyCode.B, current.value);
            Assert.Equal(new[] { "A", "B1", "B2" }, heard);
            // caseIndex ends at 2, the index of B2, the last case that matched. onAnyCase fired
            // once per matching case: 1 for A plus 2 for B gives 3.
            Assert.Equal(2, Get<IntReference>(keySwitch, "caseIndex").value);
            Assert.Equal(3, any());
        }

        [Fact]
        public void MouseActionsJudgeHowLongTheButtonWasDown()
        {
            var click = Action<ClickInputAction>("Fire1");
            Constant(click, "clickTime", 0.3f);
            var hold = Action<HoldInputAction>("Fire1");
            Constant(hold, "holdTime", 1f);
            var holding = Action<HoldingInputAction>("Fire1");
            Constant(holding, "minimumDownTime", 0.5f);
            System(0f, click, hold, holding).StartSystem();
            var (clicked, clickEnded) = Edges(click);
            var (held, _) = Edges(hold);
            var (holdingStarted, holdingEnded) = Edges(holding);

            // A 0.1 s press is shorter than clickTime 0.3, so the release counts as a click and
            // also gives click its not-used edge. Hold (1 s) and holding (0.5 s) stay silent.
            EngineHost.SetAxis("Fire1", 1f);
            EngineHost.RunFor(0.1f);
            EngineHost.SetAxis("Fire1", 0f);
            EngineHost.Frames(2);
            Assert.Equal((1, 1), (clicked(), clickEnded()));
            Assert.Equal((0, 0), (held(), holdingStarted()));

            EngineHost.SetAxis("Fire1", 1f);
            EngineHost.RunFor(0.4f);
            // holding fires once the down time passes minimumDownTime 0.5: not at 0.4 s, but by
            // 0.6 s.
            Assert.Equal(0, holdingStarted());
            EngineHost.RunFor(0.2f);
            Assert.Equal(1, holdingStarted());
            EngineHost.RunFor(0.6f);
            // At 1.2 s down hold still has not fired; the assertion after the release shows it
            // reports on release once the down time has exceeded holdTime 1.
            Assert.Equal(0, held());
            EngineHost.SetAxis("Fire1", 0f);
            EngineHost.Frame();

            Assert.Equal(1, held());
            // The long press adds no click, because its down time exceeded clickTime.
            Assert.Equal(1, clicked());
            Assert.Equal((1, 1), (holdingStarted(), holdingEnded()));
        }

        [Fact]
        public void ButtonInputPressesLongPressesAndReleases()
        {
            var button = Add<ButtonInput>("button", b => { b.KeyCode = KeyCode.Space; b.MinLongPressDuration = 0.5f; });
            var pressed = Count(button.OnPressed);
            var longPress = Count(button.OnLongPress);
            var released = Count(button.OnReleased);

            // A 0.3 s press and release gives one press and one release, and the 0.5 s waited
            // after the release adds no long press.
            EngineHost.PressKey(KeyCode.Space);
            EngineHost.RunFor(0.3f);
            EngineHost.ReleaseKey(KeyCode.Space);
            EngineHost.RunFor(0.5f);
            Assert.Equal((1, 0, 1), (pressed(), longPress(), released()));

            // The second press, held for 0.6 s, passes the 0.5 s threshold, so a long press fires
            // while the key is still down and no release is counted.
            EngineHost.PressKey(KeyCode.Space);
            EngineHost.RunFor(0.6f);
            Assert.Equal((2, 1, 1), (pressed(), longPress(), released()));
        }

        [Fact]
        public void PriorityLocksSilenceLowerButtonsUntilReleased()
        {
            // Both buttons bind Q, so their priorities 1 and 5 decide which one hears the key
            // while a lock is set.
            var low = Add<ButtonInput>("low", b => { b.KeyCode = KeyCode.Q; b.Priority = 1; });
            var high = Add<ButtonInput>("high", b => { b.KeyCode = KeyCode.Q; b.Priority = 5; });
            // The editor-only button hears no press in this run, as the final tuple shows.
            var editorOnly = Add<ButtonInput>("editor", b => { b.KeyCode = KeyCode.Q; Set(b, "editorOnly", true); });
            var lowPressed = Count(low.OnPressed);
            var highPressed = Count(high.OnPressed);
            var editorPressed = Count(editorOnly.OnPressed);
            // Two separate lock owners; the steps below show that each owner sets and clears its
            // own threshold.
            object menu = new object(), dialog = new object();

            // menu locks everything below priority 3 and dialog locks everything below 5; dialog
            // then clears its lock with 0. menu's lock still silences the priority-1 button, while
            // the priority-5 button is heard.
            ButtonInput.IgnoreAllWithLowerPriority(menu, 3);
            ButtonInput.IgnoreAllWithLowerPriority(dialog, 5);
            ButtonInput.IgnoreAllWithLowerPriority(dialog, 0);
            EngineHost.PressKey(KeyCode.Q);
            EngineHost.Frame();
            Assert.Equal((0, 1), (lowPressed(), highPressed()));

            // Clearing menu's lock removes the last one, so the press after the release reaches
            // both buttons: low goes from 0 to 1 and high from 1 to 2.
            ButtonInput.IgnoreAllWithLowerPriority(menu, 0);
            EngineHost.ReleaseKey(KeyCode.Q);
            EngineHost.PressKey(KeyCode.Q);
            EngineHost.Frames(2);
            Assert.Equal((1, 2, 0), (lowPressed(), highPressed(), editorPressed()));
        }
    }
}
