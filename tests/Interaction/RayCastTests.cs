/*
 * Checks the ray cast system's per-frame aim. It covers what the system writes into the shared
 * target variables when it hits an interaction object, how those variables reset on a miss, and
 * how parent links, assigned colliders, walls and blocker layers change what it reports.
 */
using LANREVAN.Interaction;
using UnityEngine;
using Xunit;

namespace Tests.Interaction
{
    public class RayCastTests : Interactions
    {
        [Fact]
        public void RayWritesTheAimedTargetEachFrameAndResetsOnAMiss()
        {
            var system = RaySystem();
            var door = Door("Door", new Vector3(0, 0, 3), Interaction<StandardInteraction>("Open Door"));
            var hit = Count(system, "OnRayCastHit");
            var miss = Count(system, "OnNoRayCastHit");
            var start = Count(system, "OnStarrtTargetingInteractable");
            var stop = Count(system, "OnStopTargetingInteractable");

            system.StartSystem();
            EngineHost.Frames(3);

            // The door's owner becomes Target, the door itself TargetInteraction, and its
            // interaction type is what Aimed holds.
            Assert.Equal((door.gameObject, Owner(door), door, door.InteractionType), (HitObject.value, Target.value, TargetInteraction.value as RayCastObjectInteraction, Aimed.value));
            // The hit point at z 2.5 with normal (0, 0, -1) is the near face of the door. Four
            // hits after three frames means one more cast than frames run.
            Assert.Equal((2.5f, true, 4, 1), (Distance.value, CanInteract.value, hit(), start()));
            Near(new Vector3(0, 0, 2.5f), HitPoint.value);
            Near(new Vector3(0, 0, -1), HitNormal.value);

            // Turning the eye 180 degrees aims away from the door.
            Eye.transform.rotation = Quaternion.Euler(0, 180, 0);
            EngineHost.Frames(2);

            // Two misses report stop-targeting only once, and 999 is the distance written on a
            // miss.
            Assert.Equal((2, 1, 999f), (miss(), stop(), Distance.value));
            Assert.True(Target.value == null && TargetInteraction.value == null && HitObject.value == null);
            Assert.True(Aimed.value == null && !CanInteract.value);

            Eye.transform.rotation = Quaternion.identity;
            EngineHost.Frame();
            Assert.True(CanInteract.value);
            // A plain wall at z 1, between the eye and the door, takes the hit, leaving nothing
            // aimed and CanInteract false.
            var wall = new GameObject("Wall").AddComponent<BoxCollider>();
            wall.transform.position = new Vector3(0, 0, 1);
            EngineHost.Frame();
            Assert.True(HitObject.value == wall.gameObject && Aimed.value == null && !CanInteract.value);
        }

        [Fact]
        public void RayFindsTheObjectThroughParentAndColliderLinksButNotThroughBlockers()
        {
            var system = RaySystem();
            // The door sits at z 20, so the only hit in reach is the handle at z 2.
            var door = Door("Door", new Vector3(0, 0, 20), Interaction<StandardInteraction>("Open Door"));
            var handle = Add<InteractionObjectParent>("Handle", p => Set(p, "parent", Owner(door)));
            handle.transform.position = new Vector3(0, 0, 2);
            // Adding the handle's collider to TargetColliders is what lets the door become
            // TargetInteraction.
            door.TargetColliders.Add(handle.gameObject.AddComponent<BoxCollider>());
            system.StartSystem();
            EngineHost.Frame();
            Assert.Equal(door, TargetInteraction.value);
            Assert.True(Distance.value < 2f);

            handle.gameObject.SetActive(false);
            // The glass collider names the owner directly but is not in TargetColliders. Target is
            // therefore set while TargetInteraction stays empty.
            var glass = Add<InteractionCollider>("Glass", c => Set(c, "assignedInteractionObject", Owner(door)));
            glass.transform.position = new Vector3(0, 0, 2);
            glass.gameObject.AddComponent<BoxCollider>();
            EngineHost.Frame();
            Assert.Equal(Owner(door), Target.value);
            Assert.Null(TargetInteraction.value);

            glass.gameObject.layer = 8;
            // Putting the glass on layer 8 and listing that layer as a blocker drops the hit
            // entirely, so every value resets to the miss values.
            Set(system, "rayCastBlockers", (LayerMask)(1 << 8));
            EngineHost.Frame();
            Assert.True(Target.value == null && HitObject.value == null && Distance.value == 999f);
        }
    }
}
