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
            var state = Share(open, "currentInteractionState", Asset<InteractionStateVariable>());
            var type = Share(open, "currentInteractionType", Asset<InteractionTypeVariable>());
            var objectType = Share(open, "currentInteractionObjectType", Asset<InteractionObjectTypeVariable>());
            var door = Thing<RayCastObjectInteraction>("Door", new Vector3(0, 0, 2), open);
            var opened = Count(open, "onOtherStateEvent");
            var ended = Count(open, "onEndOtherStateInteraction");
            var closed = Count(open, "onNeutralStateEvent");
            RaySystem().StartSystem();
            EngineHost.Frame();

            Aimed.OnInteract();
            Aimed.OnInteract();

            Assert.Equal(Other, door.CurrentState);
            Assert.Equal(1, opened());
            Assert.True(Get<BoolReference>(open, "isInteracting").value);
            Assert.Equal((Other, Kind, ObjectKind), (state.value, type.value, objectType.value));

            EngineHost.RunFor(0.6f);
            Assert.Equal(1, ended());
            Assert.False(Get<BoolReference>(open, "isInteracting").value);

            Aimed.OnInteract();
            Assert.Equal(Neutral, door.CurrentState);
            Assert.Equal(1, closed());
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void OutOfRangeGivesCantInteractAndAnotherInteractionsTargetIsLeftAlone()
        {
            var open = Interaction<StandardInteraction>("Open Door");
            var cant = Share(open, "currentIsCantInteraction", Asset<BoolVariable>());
            var door = Thing<RayCastObjectInteraction>("Door", new Vector3(0, 0, 5), open);
            var refused = Count(open, "onCantInteractEvent");
            var refusalEnded = Count(open, "onEndCantInteractEvent");
            var outOfRange = Count(door, "onObjectOutOfRange");
            RaySystem().StartSystem();
            EngineHost.Frame();
            Assert.False(CanInteract.value);

            open.Interact();

            Assert.Equal(Neutral, door.CurrentState);
            Assert.Equal(1, refused());
            Assert.True(cant.value);
            Assert.True(outOfRange() >= 1);
            EngineHost.RunFor(0.6f);
            Assert.Equal(1, refusalEnded());

            door.transform.position = new Vector3(0, 0, 3);
            door.InteractionType = Interaction<StandardInteraction>("Another");
            EngineHost.Frame();
            open.Interact();
            Assert.Equal(Neutral, door.CurrentState);
            Assert.Equal(1, refused());

            door.InteractionType = open;
            open.Interact();
            Assert.Equal(Other, door.CurrentState);
        }

        [Fact]
        public void ForcedAndDirectStateSettersRaiseTheirEvents()
        {
            var open = Interaction<StandardInteraction>("Open Door");
            var door = Thing<RayCastObjectInteraction>("Door", new Vector3(0, 0, 2), open);
            var forced = Count(open, "onOtherStateEvent");
            var doorOpened = Count(door, "onOtherState");
            var doorClosed = Count(door, "onNeutralState");
            var doorCant = Count(door, "onCantInteract");

            Const(open, "isInteractble", false);
            open.ForceSetToOtherStateIfInteractable();
            Assert.Equal(0, forced());
            Const(open, "isInteractble", true);
            open.ForceSetToOtherStateIfInteractable();
            Assert.Equal(1, forced());
            Assert.Equal(Neutral, door.CurrentState);

            TargetInteraction.value = door;
            TargetInteraction.SetState(Other);
            Assert.Equal(Other, door.CurrentState);
            TargetInteraction.OnNeutralState();
            TargetInteraction.OnOtherState();
            TargetInteraction.OnCantInteract();
            TargetInteraction.SetInteractable(false);
            Assert.Equal((1, 1, 1), (doorClosed(), doorOpened(), doorCant()));
            Assert.False(door.IsInteractable);

            var set = Asset<ObjectInteractionRuntimeSet>();
            set.SetItems(new List<ObjectInteraction> { door });
            set.SetItemsToNeutralState();
            Assert.Equal((Neutral, 2), (door.CurrentState, doorClosed()));
            var raySet = Asset<RayCastObjectInteractionRuntimeSet>();
            raySet.Add(door);
            raySet.SetItemsToOtherState();
            Assert.Equal((Other, 2), (door.CurrentState, doorOpened()));
        }

        [Fact]
        public void ObjectWithTargetInteractionNeedsTheHeldObjectsTypeListed()
        {
            var unlock = Interaction<ObjectWithTargetInteraction>("Unlock");
            Share(unlock, "otherObject", Held);
            var key = Thing<RayCastObjectInteraction>("Key", new Vector3(5, 0, 0), null);
            var lockTypes = new List<InteractionObjectType>();
            var padlock = Thing<ObjectWithTargetObjectInteraction>("Lock", new Vector3(0, 0, 2), unlock, l => Set(l, "targetInteractionObjectTypes", lockTypes));
            RaySystem().StartSystem();
            EngineHost.Frame();
            Held.value = key.GetComponent<InteractionObject>();

            Assert.False(unlock.CheckCanInteract());
            unlock.Interact();
            Assert.Equal(Neutral, padlock.CurrentState);

            lockTypes.Add(ObjectKind);
            unlock.Interact();
            Assert.Equal(Other, padlock.CurrentState);
        }
    }
}
