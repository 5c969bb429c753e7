/*
 * Drives the pickup, put-down and use interactions through the shared variables from the
 * Interactions base. The ray system fills the aimed-object variables, or Held is set directly, and
 * then Interact or Aimed.OnInteract runs the interaction. EngineHost.Frame and RunFor advance time
 * so the 0.1-second snap delays and 0.5-second state durations finish before sockets, parents and
 * flags are checked. Distances, rotations and socket positions are chosen so every expected pose
 * can be worked out from the numbers.
 */
using LANREVAN.Interaction;
using LANREVAN.ModularSetup;
using UnityEngine;
using Xunit;

namespace Tests.Interaction
{
    public class HandTests : Interactions
    {
        /// <summary>
        /// The held-object variable serves both as heldObject and as the put-down target, and the
        /// ray's hit object, point and normal feed the put-down placement.
        /// </summary>
        PickupInteraction Pickup(Transform hand)
        {
            var pickup = Interaction<PickupInteraction>("Pick Up");
            Const(pickup, "pickupIsInteractble", true, "putdownIsInteractble", true, "pickUpHandSocket", hand, "snapToHandSocketDelay", 0.1f, "snapToWorldDelay", 0.1f);
            Link(pickup, "pickupInteractionTarget", Target);
            Link(pickup, "pickupTargetObjectInteraction", TargetInteraction);
            Link(pickup, "heldObject", Held);
            Link(pickup, "putdownInteractionTarget", Held);
            Link(pickup, "rayCastedGameObject", HitObject);
            Link(pickup, "rayCastHitPosition", HitPoint);
            Link(pickup, "rayCastHitNormal", HitNormal);
            return pickup;
        }

        [Fact]
        public void PickupInRangeSnapsTheCupIntoTheHandAndPutdownPlacesItOnTheAimedSurface()
        {
            // The hand is turned 90 degrees about z, which later turns the held cup's up vector to
            // the left.
            var hand = Socket("Hand", new Vector3(3, 0, 0));
            hand.rotation = Quaternion.Euler(0, 0, 90);
            var pickup = Pickup(hand);
            var handle = Socket("Handle", new Vector3(0, 0.2f, 2));
            // The eye at the origin faces +z, so the cup 2 units ahead, with its front face at
            // 1.5, is in reach of a 1-unit limit only after the limit is raised to 2.
            var cup = Thing<PickupObjectInteraction>("Cup", new Vector3(0, 0, 2), pickup, c =>
            {
                Set(c, "holdSocket", handle);
                handle.parent = c.transform;
                Const(c, "maxPickupInteractionDistance", 1f, "maxPutdownInteractionDistance", 3f);
            });
            var cantPickup = Count(pickup, "onCantPickupEvent");
            // The unit box centred at y -2 has its top face at y -1.5, where the cup is later put
            // down.
            var table = new GameObject("Table").AddComponent<BoxCollider>();
            table.transform.position = new Vector3(0, -2, 0);
            // The condition reads the hit normal with a 0.1 tolerance. The first ray hits the
            // cup's side face, so it fails; after the eye turns down it hits the table top and
            // passes.
            var flat = Asset<FlatSurfaceCondition>();
            Set(flat, "variableRefrence", HitNormal);
            Const(flat, "tolorance", 0.1f);
            var holding = Get<BoolReference>(pickup, "isHoldingObject");
            // The ray system must be started and a frame run before Aimed holds the cup's
            // interaction.
            RaySystem().StartSystem();
            EngineHost.Frame();
            Assert.False(flat.IsMet());
            Aimed.OnInteract();
            // Too far away: the cup stays Neutral and onCantPickupEvent is raised once.
            Assert.Equal((Neutral, 1), (cup.CurrentState, cantPickup()));

            Const(cup, "maxPickupInteractionDistance", 2f);
            Aimed.OnInteract();
            Assert.Equal(Other, cup.CurrentState);
            // 0.6 seconds covers the 0.1-second snap delay and the 0.5-second state duration.
            EngineHost.RunFor(0.6f);
            Assert.Same(hand, cup.transform.parent);
            Assert.Same(cup.transform, handle.parent);
            // The handle socket lands on the hand, and the hand's z rotation maps the cup's up
            // vector (0,1,0) to (-1,0,0).
            Near(hand.position, handle.position);
            Near(Vector3.left, cup.transform.up);
            Assert.Equal((Owner(cup), true), (Held.value, holding.value));

            // Pitching the eye 90 degrees about x turns its forward from +z to -y, so the ray hits
            // the table top.
            Eye.transform.rotation = Quaternion.Euler(90, 0, 0);
            EngineHost.Frame();
            Assert.True(flat.IsMet());
            pickup.Interact();
            EngineHost.RunFor(0.2f);
            Assert.Equal(Neutral, cup.CurrentState);
            Assert.Same(table.transform, cup.transform.parent);
            // The cup is placed at the hit point on the table top and stands upright along the
            // surface normal.
            Near(new Vector3(0, -1.5f, 0), cup.transform.position);
            Near(Vector3.up, cup.transform.up);
            Assert.Equal((null, false), (Held.value, holding.value));
            Assert.Empty(EngineHost.Errors);

            // A held object without this pickup interaction is not taken for the cup put down before.
            Eye.transform.rotation = Quaternion.Euler(0, 180, 0);
            EngineHost.RunFor(0.6f);
            // The box's only object interaction is a RayCastObjectInteraction on a standard
            // interaction, so putting it down finds no pickup object interaction and logs an
            // error.
            Held.value = Owner(Door("Box", new Vector3(5, 0, 0), Interaction<StandardInteraction>("Open Box")));
            pickup.Interact();
            Assert.Contains(EngineHost.Errors, e => e.Contains("No putdown object interaction found"));
        }

        [Fact]
        public void UseMovesTheHeldToolToTheUseSocketAndBack()
        {
            var hand = Socket("Hand", new Vector3(1, 0, 0));
            var usePosition = Socket("Use Position", new Vector3(0, 1, 1));
            // Turning 90 degrees about y points the use socket's forward along +x.
            usePosition.rotation = Quaternion.Euler(0, 90, 0);
            var use = Interaction<UseInteraction>("Use Tool");
            Const(use, "usePositionSocket", usePosition, "holdObjectHandSocket", hand, "snapToUsePositionDelay", 0.1f, "snapToUnusePositionDelay", 0.1f);
            Link(use, "heldInteractionObject", Held);
            var isUsing = Get<BoolReference>(use, "isUseing");
            Transform grip = null, tip = null;
            // The drill sits at the hand's position, with its grip 0.1 below and its tip 0.3 ahead
            // along z.
            var drill = Thing<UseObjectInteraction>("Drill", new Vector3(1, 0, 0), use, d =>
            {
                Set(d, "holdSocket", grip = Socket("Grip", new Vector3(1, -0.1f, 0), d.transform));
                Set(d, "useSocket", tip = Socket("Tip", new Vector3(1, 0, 0.3f), d.transform));
            });
            // Parenting to the hand makes the drill start as a held tool.
            drill.transform.parent = hand;
            var cant = Count(use, "onCantInteractEvent");
            Held.value = Owner(drill);

            use.Interact();
            EngineHost.RunFor(0.6f);
            Assert.Equal((true, Other), (isUsing.value, drill.CurrentState));
            Assert.Same(usePosition, drill.transform.parent);
            Assert.Same(drill.transform, tip.parent);
            // After 0.6 seconds the tip socket meets the use socket and faces the same way.
            Near(usePosition.position, tip.position);
            Near(usePosition.forward, tip.forward);

            // A second Interact reverses the use: the drill goes back under the hand with its grip
            // on the hand position.
            use.Interact();
            EngineHost.RunFor(0.6f);
            Assert.Equal((false, Neutral), (isUsing.value, drill.CurrentState));
            Assert.Same(hand, drill.transform.parent);
            Near(hand.position, grip.position);

            // With no interaction type on the drill, Interact is refused once.
            drill.InteractionType = null;
            use.Interact();
            Assert.Equal(1, cant());
            // With Held cleared, the assertion expects isUsing to end true.
            Held.value = null;
            use.Interact();
            Assert.True(isUsing.value);
        }
    }
}
