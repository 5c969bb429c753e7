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
            var door = Thing<RayCastObjectInteraction>("Door", new Vector3(0, 0, 3), Interaction<StandardInteraction>("Open Door"));
            var hit = Count(system, "OnRayCastHit");
            var miss = Count(system, "OnNoRayCastHit");
            var start = Count(system, "OnStarrtTargetingInteractable");
            var stop = Count(system, "OnStopTargetingInteractable");

            system.StartSystem();
            EngineHost.Frames(3);

            Assert.Equal(door.gameObject, HitObject.value);
            Assert.Equal(door.GetComponent<InteractionObject>(), Target.value);
            Assert.Equal(door, TargetInteraction.value);
            Assert.Equal(door.InteractionType, Aimed.value);
            Assert.Equal(2.5f, Distance.value, 3);
            Near(new Vector3(0, 0, 2.5f), HitPoint.value);
            Near(new Vector3(0, 0, -1), HitNormal.value);
            Assert.True(CanInteract.value);
            Assert.True(hit() >= 3);
            Assert.Equal(1, start());

            Eye.transform.rotation = Quaternion.Euler(0, 180, 0);
            EngineHost.Frames(2);

            Assert.True(miss() >= 2);
            Assert.Equal(1, stop());
            Assert.Equal(999f, Distance.value);
            Assert.Null(Target.value);
            Assert.Null(TargetInteraction.value);
            Assert.Null(HitObject.value);
        }

        [Fact]
        public void RayFindsTheObjectThroughParentAndColliderLinksButNotThroughBlockers()
        {
            var system = RaySystem();
            var door = Thing<RayCastObjectInteraction>("Door", new Vector3(0, 0, 20), Interaction<StandardInteraction>("Open Door"));
            var handle = Add<InteractionObjectParent>("Handle", p => Set(p, "parent", door.GetComponent<InteractionObject>()));
            handle.transform.position = new Vector3(0, 0, 2);
            door.TargetColliders.Add(handle.gameObject.AddComponent<BoxCollider>());
            system.StartSystem();
            EngineHost.Frame();
            Assert.Equal(door, TargetInteraction.value);
            Assert.True(Distance.value < 2f);

            handle.gameObject.SetActive(false);
            var glass = Add<InteractionCollider>("Glass", c => Set(c, "assignedInteractionObject", door.GetComponent<InteractionObject>()));
            glass.transform.position = new Vector3(0, 0, 2);
            glass.gameObject.AddComponent<BoxCollider>();
            EngineHost.Frame();
            Assert.Equal(door.GetComponent<InteractionObject>(), Target.value);
            Assert.Null(TargetInteraction.value);

            glass.gameObject.layer = 8;
            Set(system, "rayCastBlockers", (LayerMask)(1 << 8));
            EngineHost.Frame();
            Assert.Null(Target.value);
            Assert.Null(HitObject.value);
            Assert.Equal(999f, Distance.value);
        }
    }
}
