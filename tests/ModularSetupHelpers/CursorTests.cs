/*
 * Exercises the cursor control asset, the mouse-following component and the quit component against
 * the engine host. The cursor and quit checks read global Cursor state, the reported BoolVariables
 * and the host's quit flag straight after the calls. The follower moves its target only when host
 * frames run, so that test moves the mouse and advances frames before each position check.
 */
using LANREVAN.ModularSetup;
using UnityEngine;
using Xunit;
using static Tests.ModularSetupHelpers.BridgeTests;

namespace Tests.ModularSetupHelpers
{
    public class CursorTests : Scene
    {
        [Fact]
        public void CursorControlLocksConfinesShowsAndReports()
        {
            var control = Asset<CursorControl>();
            var locked = Asset<BoolVariable>();
            var visible = Asset<BoolVariable>();

            // The two calls use both overloads: a plain bool, and a BoolVariable built by Var.
            // Hiding the cursor and locking it should give Locked mode, report true for lock and
            // false for visibility.
            control.ShowCursor(false);
            control.LockCursor(Var<BoolVariable, bool>(true));
            control.GetLockState(locked);
            control.GetVisibilityState(visible);
            Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
            Assert.True(locked.value);
            Assert.False(visible.value);

            // Unlocking is expected to give Confined rather than None, so the unlocked state still
            // keeps the cursor inside the window.
            control.ShowCursor(Var<BoolVariable, bool>(true));
            control.LockCursor(false);
            control.GetLockState(locked);

            Assert.Equal(CursorLockMode.Confined, Cursor.lockState);
            Assert.True(Cursor.visible);
            Assert.False(locked.value);
        }

        [Fact]
        public void TargetFollowsTheMouseUntilStopped()
        {
            var marker = new GameObject("marker");
            // With followOnStart set, the marker follows from the first frame without any
            // StartFollow call.
            var follower = Add<FollowCursor>("follower", f =>
            {
                Get<BoolReference>(f, "followOnStart").value = true;
                Get<GameObjectReference>(f, "target").value = marker;
            });
            var started = Count(Get<UnityEvent>(follower, "onStartFollowing"));
            var stopped = Count(Get<UnityEvent>(follower, "onStopFollowing"));

            EngineHost.SetMousePosition(new Vector3(100, 50, 0));
            EngineHost.Frame();
            // The marker takes the mouse position as is, with no screen-to-world change in the
            // expected value.
            Assert.Equal(new Vector3(100, 50, 0), marker.transform.position);
            follower.StartFollow();
            follower.StopFollow();
            EngineHost.SetMousePosition(new Vector3(300, 200, 0));
            // Two frames after stopping, the mouse has moved but the marker stays at the old
            // position.
            EngineHost.Frames(2);
            Assert.Equal(new Vector3(100, 50, 0), marker.transform.position);

            follower.StartFollow();
            EngineHost.Frame();

            Assert.Equal(new Vector3(300, 200, 0), marker.transform.position);
            // The two explicit StartFollow calls and the single StopFollow give the expected
            // counts of 2 and 1.
            Assert.Equal(2, started());
            Assert.Equal(1, stopped());
        }

        [Fact]
        public void QuitEndsThePlayerLoop()
        {
            var quit = Add<QuitGame>("menu");
            quit.Quit();

            Assert.True(EngineHost.QuitRequested);
        }
    }
}
