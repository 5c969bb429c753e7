/*
 * Drives StandardInteraction and ObjectWithTargetInteraction through the ray system's aimed and
 * target variables. The tests check how an interaction changes a door's state, raises its events,
 * and writes its current state and object type. They also check that out-of-range or mismatched
 * targets are refused and that forced and direct state setters are honoured. Each test aims by
 * running one frame after starting the ray system, then calls Interact or OnInteract and asserts
 * on door state and event counts.
 */
using System.Collections.Generic;
using LANREVAN.Interaction;
using LANREVAN.ModularSetup;
using UnityEngine;
using Xunit;

namespace Tests.Interaction
{
    public class StandardInteractionTests : Interactions
    {
        [Fact]
        public void InteractOnTheAimedVariableTogglesTheDoorAndWaitsOutTheDuration()
        {
            var open = Interaction<StandardInteraction>("Open Door");
            var state = Link(open, "currentInteractionState", Asset<InteractionStateVariable>());
            var objectType = Link(open, "currentInteractionObjectType", Asset<InteractionObjectTypeVariable>());
            // At z 2 the door is in range. The refusal test places it at z 5 so it falls out of
            // range.
            var door = Door("Door", new Vector3(0, 0, 2), open);
            var opened = Count(open, "onOtherStateEvent");
            var ended = Count(open, "onEndOtherStateInteraction");
            var closed = Count(open, "onNeutralStateEvent");
            var isInteracting = Get<BoolReference>(open, "isInteracting");
            RaySystem().StartSystem();
            EngineHost.Frame();

            // The second call lands while the first is still interacting, so only one
            // onOtherStateEvent fires and the door stays Other.
            Aimed.OnInteract();
            Aimed.OnInteract();
            Assert.Equal((Other, 1, true), (door.CurrentState, opened(), isInteracting.value));
            Assert.Equal((Other, ObjectKind), (state.value, objectType.value));

            // 0.6 s lets the interaction duration run out, after which a third call toggles the
            // door back to Neutral.
            EngineHost.RunFor(0.6f);
            Assert.Equal((1, false), (ended(), isInteracting.value));
            Aimed.OnInteract();
            Assert.Equal((Neutral, 1), (door.CurrentState, closed()));
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void OutOfRangeGivesCantInteractAndAnotherInteractionsTargetIsLeftAlone()
        {
            var open = Interaction<StandardInteraction>("Open Door");
            var cant = Link(open, "currentIsCantInteraction", Asset<BoolVariable>());
            var door = Door("Door", new Vector3(0, 0, 5), open);
            var refused = Count(open, "onCantInteractEvent");
            var refusalEnded = Count(open, "onEndCantInteractEvent");
            RaySystem().StartSystem();
            EngineHost.Frame();
            Assert.False(CanInteract.value);

            // Out of range, the door stays Neutral. The refusal sets the cant flag, and its end
            // event follows within 0.6 s.
            open.Interact();
            Assert.Equal((Neutral, 1, true), (door.CurrentState, refused(), cant.value));
            EngineHost.RunFor(0.6f);
            Assert.Equal(1, refusalEnded());

            door.transform.position = new Vector3(0, 0, 3);
            // The door is back in range but carries another interaction, so open.Interact neither
            // changes it nor counts as a refusal.
            door.InteractionType = Interaction<StandardInteraction>("Another");
            EngineHost.Frame();
            open.Interact();
            Assert.Equal((Neutral, 1), (door.CurrentState, refused()));
            door.InteractionType = open;
            // Restoring open as the door's interaction lets the same call take it to Other without
            // another frame.
            open.Interact();
            Assert.Equal(Other, door.CurrentState);
        }

        [Fact]
        public void ForcedAndDirectStateSettersRaiseTheirEvents()
        {
            var open = Interaction<StandardInteraction>("Open Door");
            var door = Door("Door", new Vector3(0, 0, 2), open);
            var forced = Count(open, "onOtherStateEvent");
            var doorOpened = Count(door, "onOtherState");
            var doorClosed = Count(door, "onNeutralState");
            var doorCant = Count(door, "onCantInteract");

            // With isInteractble false, the forced call does nothing. Once it is true, the call
            // fires onOtherStateEvent even though no target is set, which leaves the door Neutral.
            Const(open, "isInteractble", false);
            open.ForceSetToOtherStateIfInteractable();
            Const(open, "isInteractble", true);
            open.ForceSetToOtherStateIfInteractable();
            Assert.Equal((1, Neutral), (forced(), door.CurrentState));

            TargetInteraction.value = door;
            open.ForceSetToOtherState();
            Assert.Equal((2, Other), (forced(), door.CurrentState));
            open.ForceSetToNeutralState();
            Assert.Equal(Neutral, door.CurrentState);
            // SetState changes the state, while the On... calls only raise the door's events. The
            // door ends Other after each event fires once.
            TargetInteraction.SetState(Other);
            TargetInteraction.OnNeutralState();
            TargetInteraction.OnOtherState();
            TargetInteraction.OnCantInteract();
            TargetInteraction.SetInteractable(false);
            Assert.Equal((Other, 1, 1, 1, false), (door.CurrentState, doorClosed(), doorOpened(), doorCant(), door.IsInteractable));

            var set = Asset<ObjectInteractionRuntimeSet>();
            // SetItemsToNeutralState resets each member and raises its neutral event, taking
            // doorClosed to 2.
            set.SetItems(new List<ObjectInteraction> { door });
            set.SetItemsToNeutralState();
            Assert.Equal((Neutral, 2), (door.CurrentState, doorClosed()));
        }

        [Fact]
        public void ObjectWithTargetInteractionNeedsTheHeldObjectsTypeListed()
        {
            var unlock = Interaction<ObjectWithTargetInteraction>("Unlock");
            Link(unlock, "otherObject", Held);
            var types = new List<InteractionObjectType>();
            // targetInteractionObjectTypes starts empty and is the same list object mutated later,
            // so adding to it takes effect on the next Interact.
            var padlock = Thing<ObjectWithTargetObjectInteraction>("Lock", new Vector3(0, 0, 2), unlock, l => Set(l, "targetInteractionObjectTypes", types));
            RaySystem().StartSystem();
            EngineHost.Frame();
            // Held holds the key's InteractionObject. The padlock only reaches Other once the
            // key's type, ObjectKind, is listed.
            Held.value = Door("Key", new Vector3(5, 0, 0), null).GetComponent<InteractionObject>();

            unlock.Interact();
            Assert.Equal(Neutral, padlock.CurrentState);
            types.Add(ObjectKind);
            unlock.Interact();
            Assert.Equal(Other, padlock.CurrentState);
        }
    }
}
