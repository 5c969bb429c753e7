/*
 * Tests the animator translators and lerp components, animation event routing, character movement
 * and first-person look. The inspector helpers Set, Link and Constant fill serialized fields
 * before each component runs. The engine host steps frames or time so each test can read animator
 * parameters and transforms. Expected values follow from the speeds and times set in each test.
 */
using System.Collections.Generic;
using LANREVAN.ModularSetup;
using LANREVAN.PlayerController;
using LANREVAN.Utilities.Animation;
using UnityEngine;
using Xunit;
using static Tests.InputAndMisc.Inspector;

namespace Tests.InputAndMisc
{
    public class AnimationAndPlayerTests : Scene
    {
        [Fact]
        public void TranslatorsWriteTheirParameterEachFrameUntilStoppedThenReset()
        {
            var go = new GameObject("Character");
            var animator = go.AddComponent<Animator>();
            var speed = Asset<FloatVariable>();
            speed.value = 3f;
            var floats = Add<TranslateFloatToAnimator>(go, t =>
            {
                Set(t, "targetAnimator", animator);
                Link(t, "targetValue", speed);
                Constant(t, "targetParameter", "Speed");
                Constant(t, "startOnAwake", true);
                Constant(t, "resetOnStop", true);
                Constant(t, "resetValue", -1f);
            });
            var bools = Add<TranslateBoolToAnimator>(go, t => { Set(t, "targetAnimator", animator); Constant(t, "targetParameter", "Grounded"); Constant(t, "targetValue", true); });
            var ints = Add<TranslateIntToAnimator>(go, t => { Set(t, "targetAnimator", animator); Constant(t, "targetParameter", "Weapon"); Constant(t, "targetValue", 2); });

            // Only the float translator starts on awake. After one frame Speed is 3 and Grounded
            // still has its default false.
            EngineHost.Frame();
            Assert.Equal(3f, animator.GetFloat("Speed"));
            Assert.False(animator.GetBool("Grounded"));
            bools.StartTranslating();
            ints.StartTranslating();
            speed.value = 4f;
            EngineHost.Frame();
            Assert.Equal((4f, true, 2), (animator.GetFloat("Speed"), animator.GetBool("Grounded"), animator.GetInteger("Weapon")));

            // resetOnStop writes resetValue at once, and later frames leave it alone.
            floats.StopTranslating();
            Assert.Equal(-1f, animator.GetFloat("Speed"));
            speed.value = 5f;
            EngineHost.Frames(2);
            Assert.Equal(-1f, animator.GetFloat("Speed"));
            Assert.False(Get<BoolReference>(floats, "isTranslating").value);

            // Deactivating the object ends the loop; active again, it translates again.
            floats.StartTranslating();
            // Reactivating the object does not resume translating. The second StartTranslating
            // brings it back, so Speed follows 6.
            go.SetActive(false);
            go.SetActive(true);
            floats.StartTranslating();
            speed.value = 6f;
            EngineHost.Frame();
            Assert.Equal(6f, animator.GetFloat("Speed"));
        }

        [Fact]
        public void BothLerpComponentsLerpTheParameterToTheEndValue()
        {
            var go = new GameObject("Door");
            var animator = go.AddComponent<Animator>();
            var modern = Add<LerpAnimParameterOverTime>(go, l => Set(l, "targetAnimator", animator));
            var older = Add<LANREVAN.ModularSetup.Utilities.Animation.LerpAnimParameterOverTime>(go, l => Set(l, "targetAnimator", animator));
            modern.SetTargetParameter("Open");
            modern.SetStartValue(0f);
            modern.SetEndValue(10f);
            modern.SetTime(1f);
            older.SetTargetParameter("Glow");
            older.SetStartValue(4f);
            older.SetEndValue(2f);
            older.SetTime(0.5f);

            modern.StartLerp();
            older.StartLerp();
            // At 0.25 s, Open runs 0→10 over 1 s, so a quarter of the way gives 2.5. Glow runs 4→2
            // over 0.5 s, so halfway gives 3. The ranges allow for frame steps.
            EngineHost.RunFor(0.25f);
            Assert.InRange(animator.GetFloat("Open"), 2.4f, 2.7f);
            Assert.InRange(animator.GetFloat("Glow"), 2.9f, 3.1f);
            // 1.25 s in all passes both durations, so each parameter ends exactly at its end
            // value.
            EngineHost.RunFor(1f);

            Assert.Equal(10f, animator.GetFloat("Open"));
            Assert.Equal(2f, animator.GetFloat("Glow"));
            Assert.Equal(10f, Get<float>(modern, "parameterValue"));
        }

        [Fact]
        public void AnimationEventsRaiseTheFirstNamedEventAndSetBools()
        {
            var go = new GameObject("Character");
            var events = Add<AnimationEvents>(go);
            var setter = go.AddComponent<AnimationEventSetBoolVariable>();
            var landed = Asset<BoolVariable>();
            var heard = new List<string>();
            var named = new List<UnityEvent>();
            // Two entries share the name Land to show that only the first match is raised.
            foreach (var (name, tag) in new[] { ("Land", "first"), ("Land", "second"), ("Jump", "jump") })
            {
                var entry = AddElement(events, "events");
                Set(entry, "eventName", name);
                named.Add(Get<UnityEvent>(entry, "onEvent"));
                named[^1].AddListener(() => heard.Add(tag));
            }
            // The setter listens on the first Land entry and on the Jump entry, so the flag is
            // true after Land and false after Jump.
            named[0].AddListener(() => setter.SetTrue(landed));
            named[2].AddListener(() => setter.SetFalse(landed));

            events.AnimationEvent("Land");
            Assert.True(landed.value);
            // A name with no entry raises nothing.
            events.AnimationEvent("Roll");
            events.AnimationEvent("Jump");

            Assert.Equal(new[] { "first", "jump" }, heard);
            Assert.False(landed.value);
        }

        [Fact]
        public void MovementMovesTheBodyAlongItsFacingUntilStopped()
        {
            var forward = Asset<FloatVariable>();
            var body = new GameObject("Player");
            // A 90° yaw turns the body's forward to +x, so forward movement adds to x only.
            body.transform.rotation = Quaternion.Euler(0, 90, 0);
            var movement = Add<CharacterControllerMovement>(body, m =>
            {
                Set(m, "characterController", body.GetComponent<CharacterController>());
                Constant(m, "movementSpeed", 2f);
                Link(m, "forwardMovement", forward);
            });
            movement.StartMoving();

            forward.value = 1f;
            // forward 1 × movementSpeed 2 × 1 s gives 2 units.
            EngineHost.RunFor(1f);
            Assert.Equal(2f, body.transform.position.x, 1);
            Assert.Equal(0f, body.transform.position.z, 3);

            movement.StopMoving();
            EngineHost.RunFor(1f);
            Assert.Equal(2f, body.transform.position.x, 1);
        }

        [Fact]
        public void LookTurnsBodyAndTiltsCameraWithinItsLimits()
        {
            var lookX = Asset<FloatVariable>();
            var lookY = Asset<FloatVariable>();
            var body = new GameObject("Player");
            var camera = Child(body, "Eyes").AddComponent<Camera>();
            var look = Add<PlayerLook>(body, l =>
            {
                Constant(l, "playerCamera", camera);
                Constant(l, "playerTransform", body.transform);
                Link(l, "lookX", lookX);
                Link(l, "lookY", lookY);
                Constant(l, "lookSpeedX", 2f);
                Constant(l, "lookSpeedY", 1f);
                Constant(l, "xMinRotLimit", -0.1f);
                Constant(l, "xMaxRotLimit", 0.1f);
                Constant(l, "yMinRotLimit", -1f);
                Constant(l, "yMaxRotLimit", 1f);
            });
            lookX.value = 1f;
            lookY.value = 1f;

            look.StartLooking();
            EngineHost.Frames(4);
            // lookX 1 × lookSpeedX 2 gives 2° a step. 10° after four frames means five steps, one
            // taken as StartLooking runs. The 50° after twenty more frames fits the same rate. The
            // camera tilts −1° a step in the same way, reaching −5°.
            Assert.Equal(10f, body.transform.eulerAngles.y, 2);
            Assert.Equal(-5f, Angle(camera.transform.localEulerAngles.x), 2);

            EngineHost.Frames(20);
            // The x limits bound the x component of the camera's local rotation quaternion, not
            // degrees. −0.1 is reached near −11.5° of pitch, since sin(−5.74°) ≈ −0.1.
            Assert.Equal(-0.1f, camera.transform.localRotation.x, 3);

            look.StopLooking();
            EngineHost.Frames(5);
            // 10° plus 20 steps of 2° gives 50°, and the five frames after stopping add nothing.
            Assert.Equal(50f, body.transform.eulerAngles.y, 2);

            look.ResetLook();
            // After ResetLook the body and camera rotations differ by 0°.
            Assert.Equal(0f, Quaternion.Angle(body.transform.rotation, camera.transform.rotation), 2);
        }

        /// <summary>
        /// Maps Unity's 0–360 Euler angles to −180–180, so 355 becomes −5.
        /// </summary>
        static float Angle(float degrees) => degrees > 180f ? degrees - 360f : degrees;
    }
}
