/*
 * Checks mount interactions: a held mountable object is attached to the aimed mount object when
 * their mount types and interaction types agree, and is released by CheckUnMount or by the
 * unmounter component. Rails and lamps are built with Thing, each carrying a mount socket.
 * Snapping is checked by comparing the two sockets' positions and parents. The ray system supplies
 * the aimed mount; the interaction-type test sets the target variables by hand instead. The key
 * test follows an object-on-object interaction through its one-second duration and back into the
 * hand.
 */
using System;
using System.Collections.Generic;
using LANREVAN.Interaction;
using LANREVAN.ModularSetup;
using UnityEngine;
using Xunit;

namespace Tests.Interaction
{
    public class MountTests : Interactions
    {
        /// <summary>
        /// The mount takes Held as the object to mount and the aimed object interaction as the
        /// place to mount it.
        /// </summary>
        T MountInteraction<T>(string name) where T : MountInteraction
        {
            var mount = Interaction<T>(name);
            Link(mount, "objectToMount", Held);
            Link(mount, "objectInteractionTarget", TargetInteraction);
            return mount;
        }

        /// <summary>
        /// A rail carries a mount type and a socket one unit above its position, parented to the
        /// rail.
        /// </summary>
        MountObjectInteraction Rail(string name, Vector3 position, MountInteraction mount, MountType type) =>
            Thing<MountObjectInteraction>(name, position, mount, m =>
            {
                Set(m, "type", type);
                Const(m, "mountSocket", Socket(name + " Socket", position + Vector3.up, m.transform), "targetMountInteraction", mount);
            });

        /// <summary>
        /// Every lamp sits at (5,0,0), away from the ray's path, with its base socket half a unit
        /// below.
        /// </summary>
        MountableObjectInteraction Lamp(string name, MountInteraction mount, MountType type) =>
            Thing<MountableObjectInteraction>(name, new Vector3(5, 0, 0), mount, l =>
            {
                l.MountTypes.Add(type);
                Const(l, "mountSocket", Socket(name + " Base", new Vector3(5, -0.5f, 0), l.transform), "targetMountInteraction", mount);
            });

        [Fact]
        public void MountInteractionMountsTheHeldLampOnTheAimedRailAndCheckUnMountReleasesIt()
        {
            var rails = Asset<MountType>();
            var mount = MountInteraction<MountInteraction>("Mount");
            var rail = Rail("Rail", new Vector3(0, 0, 2), mount, rails);
            var lamp = Lamp("Lamp", mount, rails);
            // Counters are made before any action so the first mount and release raises are
            // counted.
            var lampMounted = Count(lamp, "onOtherState");
            var lampReleased = Count(lamp, "onNeutralState");
            var railReleased = Count(rail, "onNeutralState");
            var refused = Count(mount, "onCantInteractEvent");
            RaySystem().StartSystem();
            EngineHost.Frame();
            Held.value = Owner(lamp);

            // Aimed holds the rail 2 units ahead of the eye. Mounting parents the lamp to the rail
            // socket, and its base socket meets that socket at (0,1,2).
            Aimed.OnInteract();

            Assert.Same(rail.MountSocket.value, lamp.transform.parent);
            Assert.Same(lamp.transform, lamp.MountSocket.value.parent);
            Near(rail.MountSocket.value.position, lamp.MountSocket.value.position);
            Assert.True(lamp.IsMounted.value && rail.IsObjectMounted.value);
            Assert.Equal((lamp, Other, Other, 1), (rail.MountedObject, rail.CurrentState, lamp.CurrentState, lampMounted()));

            EngineHost.RunFor(0.6f);
            // The rail already holds the lamp, so a second mount attempt is refused once.
            Aimed.OnInteract();
            Assert.Equal(1, refused());

            // Unmounting from the lamp's side frees both objects and raises each one's neutral
            // event once.
            lamp.CheckUnMount();
            Assert.False(lamp.IsMounted.value || rail.IsObjectMounted.value);
            Assert.Equal((null, Neutral, Neutral, 1, 1), (rail.MountedObject, rail.CurrentState, lamp.CurrentState, lampReleased(), railReleased()));

            // The unmounter holds a list and calls CheckUnMount on each entry.
            var unmounter = Add<CheckUnMountMountableObjectInteractions>("Unmounter", u => Set(u, "unMountableObjectInteractions", new List<MountableObjectInteraction> { lamp }));
            // SetMountedObject mounts directly, without going through the interaction.
            rail.SetMountedObject(lamp);
            Assert.True(lamp.IsMounted.value && rail.IsObjectMounted.value);
            unmounter.CheckUnMount();
            Assert.False(lamp.IsMounted.value || rail.IsObjectMounted.value);
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void MountTypesDecideWhatMountsAndTheMountConditionsAnswer()
        {
            var (rails, hooks) = (Asset<MountType>(), Asset<MountType>());
            var mount = MountInteraction<MountInteraction>("Mount");
            var rail = Rail("Rail", new Vector3(0, 0, 2), mount, rails);
            // The hook is placed at (0,9,9), off the ray, so the eye still aims at the rail.
            var hook = Rail("Hook", new Vector3(0, 9, 9), mount, hooks);
            var lamp = Lamp("Lamp", mount, rails);
            var coat = Lamp("Coat", mount, hooks);
            var refused = Count(mount, "onCantInteractEvent");
            RaySystem().StartSystem();
            EngineHost.Frame();
            Held.value = Owner(coat);

            // The coat fits hooks and the rail is a rails mount, so the attempt is refused and the
            // rail stays empty.
            Aimed.OnInteract();
            Assert.Equal((1, false), (refused(), rail.IsObjectMounted.value));
            Assert.Equal((true, false), (mount.CanObjectBeMountedOn(Owner(lamp), rail), mount.CanObjectBeMountedOn(Owner(coat), rail)));

            var accepts = AssetWith<MountInteractionAcceptsInteractionObjectCondition>("refrence", Owner(rail), "value", Owner(lamp));
            var railIsRail = AssetWith<MountObjectInteractionIsOfTypeCondition>("checkType", rails, "refrence", rail);
            var lampFitsHooks = AssetWith<MountableObjectInteractionIsOfTypeCondition>("checkType", hooks, "refrence", lamp);
            Assert.Equal((true, true, false), (accepts.IsMet(), railIsRail.IsMet(), lampFitsHooks.IsMet()));
            Set(railIsRail, "refrence", hook);
            Assert.False(railIsRail.IsMet());

            var mounts = Asset<ObjectInteractionRuntimeSet>();
            mounts.SetItems(new List<ObjectInteraction> { rail, hook });
            // Trace over two mounts: with neither filled, only type 1 passes; with one filled,
            // only type 2 passes; with both filled, type 0 passes.
            var ofType = AssetWith<ObjectMountRuntimeSetObjectsOfTypeRuntimeSetCondition>("variableRefrence", mounts);
            Const(ofType, "checkObjectType", ObjectKind);
            Func<int, bool> met = t => { SetEnum(ofType, "checkType", t); return ofType.IsMet(); };
            Assert.Equal((false, true, false), (met(0), met(1), met(2)));
            rail.SetMountedObject(lamp);
            Assert.Equal((false, false, true), (met(0), met(1), met(2)));
            hook.SetMountedObject(coat);
            Assert.True(met(0));

            // The hook still holds the coat and the lamp lacks the hooks type, so the coat stays
            // mounted.
            hook.SetMountedObject(lamp);
            Assert.Equal(coat, hook.MountedObject);
            coat.CheckUnMount();
            lamp.MountTypes.Add(hooks);
            // Once the hook is free and the lamp fits hooks, the lamp moves there and the rail it
            // held since the earlier mount is left empty.
            hook.SetMountedObject(lamp);
            Assert.Equal((lamp, false, null), (hook.MountedObject, rail.IsObjectMounted.value, rail.MountedObject));
        }

        [Fact]
        public void AMountOfAnotherInteractionTypeIsNoMountForTheCheck()
        {
            var rails = Asset<MountType>();
            var mount = MountInteraction<MountInteraction>("Mount");
            var rail = Rail("Rail", new Vector3(0, 0, 2), mount, rails);
            var hang = Interaction<MountInteraction>("Hang");
            // hang gets its own interaction type, so the hook built for it differs from the rail
            // only in that type.
            Const(hang, "interactionType", Asset<InteractionType>("Hang Type"));
            var hook = Rail("Hook", new Vector3(0, 0, 2), hang, rails);
            Held.value = Owner(Lamp("Lamp", mount, rails));
            (Target.value, TargetInteraction.value, Distance.value) = (Owner(rail), rail, 2f);
            Assert.True(mount.CheckCanInteract());

            (Target.value, TargetInteraction.value) = (Owner(hook), hook);
            // Same mount type and distance, but the hook belongs to another interaction type, so
            // the check fails.
            Assert.False(mount.CheckCanInteract());
        }

        [Fact]
        public void ObjectOnObjectAppliesTheKeyForItsDurationThenReturnsIt()
        {
            var locks = Asset<MountType>();
            var useKey = MountInteraction<ObjectOnObjectInteraction>("Use Key");
            var hand = Socket("Hand", new Vector3(3, 0, 0));
            // The key starts at the hand socket and returns there after use.
            Const(useKey, "ObjectUsableOnObjectStartPosition", hand);
            var padlock = Thing<ObjectOnObjectObjectInteraction>("Lock", new Vector3(0, 0, 2), useKey, m =>
            {
                Set(m, "type", locks);
                Const(m, "mountSocket", Socket("Keyhole", new Vector3(0, 0.2f, 1.5f), m.transform));
            });
            Transform grip = null;
            var key = Thing<ObjectUsableOnObjectObjectInteraction>("Key", new Vector3(3, 0, 0), useKey, k =>
            {
                k.MountTypes.Add(locks);
                grip = Socket("Bow", new Vector3(3, 0, -0.1f), k.transform);
                // The key stays in the lock for interactionDuration, one second.
                Const(k, "mountSocket", Socket("Bit", new Vector3(3, 0, 0.1f), k.transform), "holdSocket", grip, "interactionDuration", 1f);
            });
            key.transform.parent = hand;
            var returned = Count(useKey, "onNeutralStateEvent");
            var ended = Count(useKey, "onEndOtherStateInteraction");
            RaySystem().StartSystem();
            EngineHost.Frame();
            Held.value = Owner(key);

            Aimed.OnInteract();
            // At 0.8 seconds the key sits in the keyhole and the end event has not yet been
            // raised.
            EngineHost.RunFor(0.8f);
            Assert.Same(padlock.MountSocket.value, key.transform.parent);
            Assert.True(key.IsMounted.value && padlock.IsObjectMounted.value);
            Assert.Equal(0, ended());

            // The extra 0.3 seconds, 1.1 in total, passes the one-second duration: the key returns
            // to the hand with its bow on the hand position, and both objects are neutral again.
            EngineHost.RunFor(0.3f);
            Assert.Same(hand, key.transform.parent);
            Near(hand.position, grip.position);
            Assert.False(key.IsMounted.value || padlock.IsObjectMounted.value);
            Assert.Equal((Neutral, Neutral), (key.CurrentState, padlock.CurrentState));
            // The neutral-state event is checked only for being raised at least once.
            Assert.True(returned() >= 1);
            Assert.Equal(1, ended());
            Assert.Empty(EngineHost.Errors);
        }
    }
}
