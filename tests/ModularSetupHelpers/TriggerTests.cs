/*
 * Tests components that react to trigger volumes: a single target transform, a set of target
 * transforms, and a checker that polls for InteractionObjects on given layers inside given trigger
 * colliders. The first two are driven by sending OnTriggerEnter and OnTriggerExit messages
 * directly with a collider argument, so no physics step is needed. The polling checker is driven
 * by host frames and elapsed time while objects are moved in and out. Body and Volume build the
 * colliders that every test uses.
 */
using System.Collections.Generic;
using LANREVAN.Interaction;
using LANREVAN.ModularSetup;
using LANREVAN.Utilities.Trigger;
using UnityEngine;
using Xunit;

namespace Tests.ModularSetupHelpers
{
    public class TriggerTests : Scene
    {
        /// <summary>
        /// The layer defaults to 0, so a body falls outside a layer-8 mask unless 8 is passed. The
        /// collider is returned because the trigger messages take a Collider.
        /// </summary>
        static BoxCollider Body(string name, Vector3 position, int layer = 0)
        {
            var go = new GameObject(name) { layer = layer };
            go.transform.position = position;
            return go.AddComponent<BoxCollider>();
        }

        /// <summary>
        /// Unity reports trigger contacts only when one side has a Rigidbody, so the volume carries
        /// one. The volume sits at the origin, where the bodies that should count as inside are
        /// placed.
        /// </summary>
        static GameObject Volume()
        {
            var go = Body("volume", Vector3.zero).gameObject;
            go.GetComponent<BoxCollider>().isTrigger = true;
            go.AddComponent<Rigidbody>();
            return go;
        }

        [Fact]
        public void TriggerMessagesRaiseEventsForTheTargetOnly()
        {
            var player = Body("player", Vector3.zero);
            var other = Body("other", Vector3.zero);
            // Only the player's transform is the target; the other body overlaps the volume in the
            // same way but must be ignored.
            var trigger = Add<TargetTransformInTrigger>(Volume(), t => Get<TransformReference>(t, "target").value = player.transform);
            var entered = Count(Get<UnityEvent>(trigger, "onTargetEnterTrigger"));
            var exited = Count(Get<UnityEvent>(trigger, "onTargetExitTrigger"));

            // Enter and exit are sent for both bodies, interleaved. Only the player's two messages
            // count, which gives one enter and one exit.
            trigger.SendMessage("OnTriggerEnter", other);
            trigger.SendMessage("OnTriggerEnter", player);
            trigger.SendMessage("OnTriggerExit", other);
            trigger.SendMessage("OnTriggerExit", player);

            Assert.Equal(1, entered());
            Assert.Equal(1, exited());
        }

        [Fact]
        public void MembersOfTheSetAreKeptWhileInside()
        {
            var a = Body("a", Vector3.zero);
            var b = Body("b", Vector3.zero);
            var stranger = Body("stranger", Vector3.zero);
            // The targets list names a and b. targetsInTrigger is expected to hold whichever of
            // them are currently inside.
            var trigger = Add<TargetTransformsInTrigger>(Volume(), t => Get<TransformRuntimeSetReference>(t, "targets").value = new List<Transform> { a.transform, b.transform });
            var inside = Get<TransformRuntimeSetReference>(trigger, "targetsInTrigger");
            var entered = Count(Get<UnityEvent>(trigger, "onTargetEnterTrigger"));

            // a and b entering raise two events, and the stranger is ignored. After a exits, only
            // b is left in the inside set.
            trigger.SendMessage("OnTriggerEnter", a);
            trigger.SendMessage("OnTriggerEnter", stranger);
            trigger.SendMessage("OnTriggerEnter", b);
            trigger.SendMessage("OnTriggerExit", a);

            Assert.Equal(2, entered());
            Assert.Equal(new[] { b.transform }, inside.value);
        }

        [Fact]
        public void PollingFindsObjectsOnTheLayersEnteringAndLeaving()
        {
            var volume = Volume().GetComponent<BoxCollider>();
            // Both visitors start at x = 10 on layer 8, outside the volume. The bystander sits at
            // the origin, inside the volume, but on layer 0, which the mask excludes, so it must
            // never be reported.
            var visitor = Body("visitor", new Vector3(10, 0, 0), 8).gameObject.AddComponent<InteractionObject>();
            var second = Body("second", new Vector3(10, 0, 0), 8).gameObject.AddComponent<InteractionObject>();
            Body("bystander", Vector3.zero).gameObject.AddComponent<InteractionObject>();
            var entering = Asset<InteractionObjectVariable>();
            var exiting = Asset<InteractionObjectVariable>();
            var checker = Add<IsInteractionObjectInTrigger>("checker", c =>
            {
                Get<BoolReference>(c, "checkOnAwake").value = true;
                Get<FloatReference>(c, "checkDelay").value = 0.5f;
                // The mask 1 << 8 selects only layer 8, the layer the visitors use.
                Set(c, "targetLayers", (LayerMask)(1 << 8));
                Set(c, "targetTriggers", new Collider[] { volume });
                Set(c, "enteringTargetVariable", entering);
                Set(c, "exitingTargetVariable", exiting);
            });
            var entered = Count(Get<UnityEvent>(checker, "onObjectEntersTrigger"));
            var exited = Count(Get<UnityEvent>(checker, "onObjectExitsTrigger"));
            var stopped = Count(Get<UnityEvent>(checker, "onStopChecking"));

            // The first frame starts checking through checkOnAwake while both visitors are still
            // outside.
            EngineHost.Frame();
            visitor.transform.position = second.transform.position = Vector3.zero;
            // Both visitors move inside, and 0.5 s (one check delay) passes. The checker is
            // expected to report them on successive frames: one after the delay and the second one
            // frame later. This leaves the entering variable on the second visitor.
            EngineHost.RunFor(0.5f);
            Assert.Equal(1, entered());
            EngineHost.Frame();
            Assert.Equal(2, entered());
            Assert.Same(second, entering.value);

            // Only the visitor leaves. Within 0.6 s, one exit is raised with the exiting variable
            // on the visitor. The second visitor stays inside and is not reported as entering
            // again, so the count stays at 2.
            visitor.transform.position = new Vector3(10, 0, 0);
            EngineHost.RunFor(0.6f);
            Assert.Equal(1, exited());
            Assert.Equal(2, entered());
            Assert.Same(visitor, exiting.value);

            // After StopChecking, the visitor moves back in and 1.5 s (three check delays) passes.
            // No enter is raised, and onStopChecking fires once.
            checker.StopChecking();
            visitor.transform.position = Vector3.zero;
            EngineHost.RunFor(1.5f);
            Assert.Equal(2, entered());
            Assert.Equal(1, stopped());
        }

        [Fact]
        public void PollingTestsTheTurnedTriggersBoundsAndRestartsWithOneLoop()
        {
            var volume = Volume().GetComponent<BoxCollider>();
            volume.size = Vector3.one * 2;
            volume.transform.rotation = Quaternion.Euler(0, 45, 0);
            // A 2 by 2 box turned 45 degrees spans 1·cos45 + 1·sin45 ≈ 1.41 from its centre along
            // x. The newcomer at x = 2.2 is therefore outside even that widest extent.
            var newcomer = Body("newcomer", new Vector3(2.2f, 0, 0), 8).gameObject.AddComponent<InteractionObject>();
            var resident = Body("resident", Vector3.zero, 8).gameObject.AddComponent<InteractionObject>();
            var entering = Asset<InteractionObjectVariable>();
            var checker = Add<LANREVAN.Interaction.IsInteractionObjectInTrigger>("checker", c =>
            {
                Get<BoolReference>(c, "checkOnAwake").value = true;
                Set(c, "targetLayers", (LayerMask)(1 << 8));
                Set(c, "targetTriggers", new Collider[] { volume });
                Set(c, "enteringTargetVariable", entering);
                Set(c, "exitingTargetVariable", Asset<InteractionObjectVariable>());
            });
            var entered = Count(Get<UnityEvent>(checker, "onObjectEntersTrigger"));
            var exited = Count(Get<UnityEvent>(checker, "onObjectExitsTrigger"));

            // The newcomer lies beyond the turned trigger's bounds.
            EngineHost.Frames(5);
            // Over five frames, only the resident is reported, once.
            Assert.Equal(1, entered());
            Assert.Same(resident, entering.value);

            // A restart reports the resident again, and only the new loop checks.
            checker.StopChecking();
            // After the restart, the resident counts as entering again (2), and the newcomer moved
            // inside adds a third enter. No exit is raised for the resident, which never left.
            checker.StartChecking();
            newcomer.transform.position = Vector3.zero;
            EngineHost.Frames(5);
            Assert.Equal((3, 0), (entered(), exited()));
            Assert.Same(newcomer, entering.value);
        }
    }
}
