using System;
using LANREVAN.Interaction;
using LANREVAN.ModularSetup;
using UnityEngine;

namespace Tests.Interaction
{
    /// <summary>
    /// A player's interaction assets as the project window holds them: two states, an object type, the
    /// shared variables the ray system writes and the interactions read, and the player's eye.
    /// </summary>
    public abstract class Interactions : Scene
    {
        protected readonly InteractionState Neutral;
        protected readonly InteractionState Other;
        protected readonly InteractionType Kind;
        protected readonly InteractionObjectType ObjectKind;
        protected readonly InteractionObjectVariable Target;
        protected readonly ObjectInteractionVariable TargetInteraction;
        protected readonly InteractionVariable Aimed;
        protected readonly FloatVariable Distance;
        protected readonly BoolVariable CanInteract;
        protected readonly GameObjectVariable HitObject;
        protected readonly Vector3Variable HitPoint;
        protected readonly Vector3Variable HitNormal;
        protected readonly InteractionObjectVariable Held;
        protected readonly GameObject Eye;

        // Assigned in the constructor: the base constructor starts the player first.
        protected Interactions()
        {
            Neutral = Asset<InteractionState>("Closed");
            Other = Asset<InteractionState>("Open");
            Kind = Asset<InteractionType>("Door Type");
            ObjectKind = Asset<InteractionObjectType>("Door Object");
            Target = Asset<InteractionObjectVariable>("Target");
            TargetInteraction = Asset<ObjectInteractionVariable>("Target Interaction");
            Aimed = Asset<InteractionVariable>("Aimed Interaction");
            Distance = Asset<FloatVariable>("Distance");
            CanInteract = Asset<BoolVariable>("Can Interact");
            HitObject = Asset<GameObjectVariable>("Hit Object");
            HitPoint = Asset<Vector3Variable>("Hit Point");
            HitNormal = Asset<Vector3Variable>("Hit Normal");
            Held = Asset<InteractionObjectVariable>("Held");
            Eye = new GameObject("Eye");
        }

        /// <summary>Points a Reference field at a shared variable asset, as the inspector does.</summary>
        protected static V Share<V>(object owner, string field, V variable)
        {
            var reference = EngineHost.GetField(owner, field);
            reference.GetType().GetField("useConstant").SetValue(reference, false);
            reference.GetType().GetField("variable").SetValue(reference, variable);
            return variable;
        }

        /// <summary>Types a constant into a Reference field.</summary>
        protected static void Const(object owner, string field, object value) =>
            EngineHost.GetField(owner, field).GetType().GetField("constantValue").SetValue(EngineHost.GetField(owner, field), value);

        protected static void SetEnum(object owner, string field, int value) =>
            Set(owner, field, Enum.ToObject(EngineHost.GetField(owner, field).GetType(), value));

        protected static Func<int> Count(object owner, string unityEvent) => Count(Get<UnityEvent>(owner, unityEvent));

        /// <summary>The ray system with its outputs shared with the interactions, casting along the eye.</summary>
        protected RayCastInteractionSystem RaySystem()
        {
            var system = Asset<RayCastInteractionSystem>();
            Share(system, "rayStartPosition", Asset<GameObjectVariable>("Eye")).value = Eye;
            Share(system, "rayCastedInteractionTarget", Target);
            Share(system, "rayCastedObjectInteraction", TargetInteraction);
            Share(system, "rayCastedInteraction", Aimed);
            Share(system, "raycastedObjectDistance", Distance);
            Share(system, "canInteractRaycastedObjectInteraction", CanInteract);
            Share(system, "rayHitGameObject", HitObject);
            Share(system, "rayHitPosition", HitPoint);
            Share(system, "rayHitNormal", HitNormal);
            Const(system, "rayDistance", 10f);
            Set(system, "rayCastMask", (LayerMask)~0);
            return system;
        }

        /// <summary>An interaction asset of this player's type, reading the shared target variables.</summary>
        protected T Interaction<T>(string name) where T : LANREVAN.Interaction.Interaction
        {
            var interaction = Asset<T>(name);
            Const(interaction, "isInteractble", true);
            Const(interaction, "interactionType", Kind);
            Const(interaction, "neutralState", Neutral);
            Const(interaction, "otherState", Other);
            Share(interaction, "interactionTarget", Target);
            Const(interaction, "toOtherStateDuration", 0.5f);
            Const(interaction, "toNeutralStateDuration", 0.5f);
            Const(interaction, "toCanInteractDuration", 0.5f);
            if (interaction is StandardInteraction)
                Share(interaction, "interactionObjectDistance", Distance);
            // Pickup and use set their own target object interaction; the others act on the aimed one.
            if (interaction is StandardInteraction && !(interaction is PickupInteraction || interaction is UseInteraction))
                Share(interaction, "targetObjectInteraction", TargetInteraction);
            return interaction;
        }

        /// <summary>A scene object with a box collider, an InteractionObject and one object interaction in the neutral state.</summary>
        protected T Thing<T>(string name, Vector3 position, LANREVAN.Interaction.Interaction interaction, Action<T> setup = null) where T : ObjectInteraction
        {
            var go = new GameObject(name);
            go.transform.position = position;
            go.SetActive(false);
            var collider = go.AddComponent<BoxCollider>();
            var oi = go.AddComponent<T>();
            var io = go.GetComponent<InteractionObject>();
            Const(io, "objectType", ObjectKind);
            io.Interactions.Add(oi);
            oi.InteractionType = interaction;
            oi.CurrentState = Neutral;
            if (oi is RayCastObjectInteraction ray)
            {
                ray.TargetColliders.Add(collider);
                Const(ray, "maxInteractionDistance", 3f);
            }
            setup?.Invoke(oi);
            go.SetActive(true);
            return oi;
        }

        protected static Transform Socket(string name, Vector3 position, Transform parent = null)
        {
            var socket = new GameObject(name).transform;
            socket.position = position;
            if (parent != null) socket.parent = parent;
            return socket;
        }

        protected static void Near(Vector3 expected, Vector3 actual) => Xunit.Assert.True((expected - actual).magnitude < 1e-3f, $"{expected} != {actual}");
    }
}
