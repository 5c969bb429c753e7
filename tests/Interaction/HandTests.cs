using LANREVAN.Interaction;
using LANREVAN.ModularSetup;
using UnityEngine;
using Xunit;

namespace Tests.Interaction
{
    public class HandTests : Interactions
    {
        PickupInteraction Pickup(Transform hand)
        {
            var pickup = Interaction<PickupInteraction>("Pick Up");
            Const(pickup, "pickupIsInteractble", true);
            Const(pickup, "putdownIsInteractble", true);
            Share(pickup, "pickupInteractionTarget", Target);
            Share(pickup, "pickupTargetObjectInteraction", TargetInteraction);
            Const(pickup, "pickUpHandSocket", hand);
            Share(pickup, "heldObject", Held);
            Share(pickup, "putdownInteractionTarget", Held);
            Share(pickup, "rayCastedGameObject", HitObject);
            Share(pickup, "rayCastHitPosition", HitPoint);
            Share(pickup, "rayCastHitNormal", HitNormal);
            Const(pickup, "snapToHandSocketDelay", 0.1f);
            Const(pickup, "snapToWorldDelay", 0.1f);
            return pickup;
        }

        [Fact]
        public void PickupSnapsTheCupIntoTheHandAndPutdownPlacesItOnTheAimedSurface()
        {
            var hand = Socket("Hand", new Vector3(3, 0, 0));
            hand.rotation = Quaternion.Euler(0, 0, 90);
            var pickup = Pickup(hand);
            Transform holdSocket = null;
            var cup = Thing<PickupObjectInteraction>("Cup", new Vector3(0, 0, 2), pickup, c =>
            {
                holdSocket = Socket("Handle", new Vector3(0, 0.2f, 2), c.transform);
                Set(c, "holdSocket", holdSocket);
                Const(c, "maxPickupInteractionDistance", 2f);
                Const(c, "maxPutdownInteractionDistance", 3f);
            });
            var table = new GameObject("Table").AddComponent<BoxCollider>();
            table.transform.position = new Vector3(0, -2, 0);
            var flat = Asset<FlatSurfaceCondition>();
            Set(flat, "variableRefrence", HitNormal);
            Const(flat, "tolorance", 0.1f);
            var holding = Get<BoolReference>(pickup, "isHoldingObject");
            RaySystem().StartSystem();
            EngineHost.Frame();

            Aimed.OnInteract();
            Assert.Equal(Other, cup.CurrentState);
            EngineHost.RunFor(0.6f);

            Assert.Same(hand, cup.transform.parent);
            Assert.Same(cup.transform, holdSocket.parent);
            Near(hand.position, holdSocket.position);
            Near(Vector3.left, cup.transform.up);
            Assert.Equal(cup.GetComponent<InteractionObject>(), Held.value);
            Assert.Equal(cup.gameObject, Get<GameObjectReference>(pickup, "heldGameObject").value);
            Assert.True(holding.value);

            Eye.transform.rotation = Quaternion.Euler(90, 0, 0);
            EngineHost.Frame();
            Assert.True(flat.IsMet());
            pickup.Interact();
            EngineHost.RunFor(0.2f);

            Assert.Equal(Neutral, cup.CurrentState);
            Assert.Same(table.transform, cup.transform.parent);
            Near(new Vector3(0, -1.5f, 0), cup.transform.position);
            Near(Vector3.up, cup.transform.up);
            Assert.Null(Held.value);
            Assert.False(holding.value);
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void PickupOutOfRangeOrPutdownWithoutASurfaceIsRefused()
        {
            var pickup = Pickup(Socket("Hand", Vector3.zero));
            var cup = Thing<PickupObjectInteraction>("Cup", new Vector3(0, 0, 3), pickup, c =>
            {
                Const(c, "maxPickupInteractionDistance", 2f);
                Const(c, "maxPutdownInteractionDistance", 3f);
            });
            var cantPickup = Count(pickup, "onCantPickupEvent");
            var cantPutdown = Count(pickup, "onCantPutdownEvent");
            var wall = Asset<FlatSurfaceCondition>();
            Set(wall, "variableRefrence", HitNormal);
            Const(wall, "tolorance", 0.1f);
            RaySystem().StartSystem();
            EngineHost.Frame();

            Aimed.OnInteract();
            Assert.Equal((Neutral, 1), (cup.CurrentState, cantPickup()));
            Assert.False(wall.IsMet());

            cup.CurrentState = Other;
            Held.value = cup.GetComponent<InteractionObject>();
            Eye.transform.rotation = Quaternion.Euler(0, 180, 0);
            EngineHost.Frame();
            pickup.Interact();
            Assert.Equal((Other, 1), (cup.CurrentState, cantPutdown()));
        }

        [Fact]
        public void UseMovesTheHeldToolToTheUseSocketAndBack()
        {
            var hand = Socket("Hand", new Vector3(1, 0, 0));
            var usePosition = Socket("Use Position", new Vector3(0, 1, 1));
            usePosition.rotation = Quaternion.Euler(0, 90, 0);
            var use = Interaction<UseInteraction>("Use Tool");
            Const(use, "usePositionSocket", usePosition);
            Const(use, "holdObjectHandSocket", hand);
            Share(use, "heldInteractionObject", Held);
            Const(use, "snapToUsePositionDelay", 0.1f);
            Const(use, "snapToUnusePositionDelay", 0.1f);
            var isUsing = Get<BoolReference>(use, "isUseing");
            Transform grip = null, tip = null;
            var drill = Thing<UseObjectInteraction>("Drill", new Vector3(1, 0, 0), use, d =>
            {
                Set(d, "holdSocket", grip = Socket("Grip", new Vector3(1, -0.1f, 0), d.transform));
                Set(d, "useSocket", tip = Socket("Tip", new Vector3(1, 0, 0.3f), d.transform));
            });
            drill.transform.parent = hand;
            var cant = Count(use, "onCantInteractEvent");
            Held.value = drill.GetComponent<InteractionObject>();

            use.Interact();
            EngineHost.RunFor(0.6f);
            Assert.True(isUsing.value);
            Assert.Equal(Other, drill.CurrentState);
            Assert.Same(usePosition, drill.transform.parent);
            Assert.Same(drill.transform, tip.parent);
            Near(usePosition.position, tip.position);
            Near(usePosition.forward, tip.forward);

            use.Interact();
            EngineHost.RunFor(0.6f);
            Assert.False(isUsing.value);
            Assert.Equal(Neutral, drill.CurrentState);
            Assert.Same(hand, drill.transform.parent);
            Near(hand.position, grip.position);

            drill.InteractionType = null;
            use.Interact();
            Assert.Equal(1, cant());
            Held.value = null;
            use.Interact();
            Assert.True(isUsing.value);
        }
    }
}
