/*
 * Builds one player's interaction setup for the interaction tests: states, types, the variables
 * the ray system writes and the interactions read, and the eye the ray starts from. Interaction<T>
 * and RaySystem link the same variable assets, so whatever the ray writes becomes the input of
 * every interaction built here. Thing builds scene objects while they are inactive and activates
 * them only after their fields are set. Const, AssetWith and SetEnum write serialized fields by
 * name through reflection, so field names must match the declarations exactly.
 */
using System;
using LANREVAN.Interaction;
using LANREVAN.ModularSetup;
using UnityEngine;

namespace Tests.Interaction
{
    /// <summary>A player's interaction assets: states, types, the variables the ray writes and the interactions read, the eye.</summary>
    public abstract class Interactions : Scene
    {
        /// <summary>
        /// Neutral is each object's starting state; Other is the state an interaction moves it
        /// into.
        /// </summary>
        protected readonly InteractionState Neutral, Other;
        protected readonly InteractionType Kind;
        protected readonly InteractionObjectType ObjectKind;
        /// <summary>
        /// Held is linked both as the held object and as the put-down or mount source in the
        /// derived tests.
        /// </summary>
        protected readonly InteractionObjectVariable Target, Held;
        protected readonly ObjectInteractionVariable TargetInteraction;
        protected readonly InteractionVariable Aimed;
        protected readonly FloatVariable Distance;
        protected readonly BoolVariable CanInteract;
        protected readonly GameObjectVariable HitObject;
        protected readonly Vector3Variable HitPoint, HitNormal;
        /// <summary>
        /// Eye is the ray's start; rotating its transform re-aims the ray.
        /// </summary>
        protected readonly GameObject Eye;

        // Made in the constructor: the base constructor starts the player first.
        protected Interactions()
        {
            (Neutral, Other) = (Asset<InteractionState>("Closed"), Asset<InteractionState>("Open"));
            (Kind, ObjectKind) = (Asset<InteractionType>("Door Type"), Asset<InteractionObjectType>("Door Object"));
            (Target, Held, TargetInteraction) = (Asset<InteractionObjectVariable>(), Asset<InteractionObjectVariable>(), Asset<ObjectInteractionVariable>());
            (Aimed, Distance, CanInteract) = (Asset<InteractionVariable>(), Asset<FloatVariable>(), Asset<BoolVariable>());
            (HitObject, HitPoint, HitNormal) = (Asset<GameObjectVariable>(), Asset<Vector3Variable>(), Asset<Vector3Variable>());
            Eye = new GameObject("Eye");
        }

        /// <summary>Types constants into Reference fields: field, value, field, value...</summary>
        protected static void Const(object owner, params object[] fieldsAndValues)
        {
            // Arguments must come in name/value pairs; the value at i+1 belongs to the name at i.
            for (int i = 0; i < fieldsAndValues.Length; i += 2)
            {
                var reference = EngineHost.GetField(owner, (string)fieldsAndValues[i]);
                // Each named field holds a reference object whose public constantValue field is
                // written. FieldInfo.SetValue throws ArgumentException if the value does not fit
                // that field's type.
                reference.GetType().GetField("constantValue").SetValue(reference, fieldsAndValues[i + 1]);
            }
        }

        /// <summary>An asset with serialized fields set: field, value, field, value...</summary>
        protected static T AssetWith<T>(params object[] fieldsAndValues) where T : ScriptableObject
        {
            var asset = Asset<T>();
            // Set writes each named serialized field directly, rather than into a reference's
            // constantValue as Const does.
            for (int i = 0; i < fieldsAndValues.Length; i += 2) Set(asset, (string)fieldsAndValues[i], fieldsAndValues[i + 1]);
            return asset;
        }

        /// <summary>
        /// The enum type is taken from the field's current value, so the integer is turned into
        /// that enum's member with the same underlying number.
        /// </summary>
        protected static void SetEnum(object owner, string field, int value) =>
            Set(owner, field, Enum.ToObject(EngineHost.GetField(owner, field).GetType(), value));

        protected static Func<int> Count(object owner, string unityEvent) => Count(Get<UnityEvent>(owner, unityEvent));

        /// <summary>The ray system with its outputs shared with the interactions, casting along the eye.</summary>
        protected RayCastInteractionSystem RaySystem()
        {
            var system = Asset<RayCastInteractionSystem>();
            // A named GameObjectVariable that points at Eye supplies the ray's start position.
            Link(system, "rayStartPosition", Asset<GameObjectVariable>("Eye")).value = Eye;
            // Every ray output is linked to the shared variable that the interactions read.
            foreach (var (field, variable) in new (string, object)[] { ("rayCastedInteractionTarget", Target), ("rayCastedObjectInteraction", TargetInteraction),
                ("rayCastedInteraction", Aimed), ("raycastedObjectDistance", Distance), ("canInteractRaycastedObjectInteraction", CanInteract),
                ("rayHitGameObject", HitObject), ("rayHitPosition", HitPoint), ("rayHitNormal", HitNormal) })
                Link(system, field, variable);
            Const(system, "rayDistance", 10f);
            // ~0 sets every bit, so the ray hits all layers within its 10-unit range.
            Set(system, "rayCastMask", (LayerMask)~0);
            return system;
        }

        /// <summary>An interaction asset of this player's type, reading the shared target variables.</summary>
        protected T Interaction<T>(string name) where T : LANREVAN.Interaction.Interaction
        {
            var interaction = Asset<T>(name);
            // Every interaction gets Kind, the Neutral and Other states, and 0.5-second durations,
            // which is why the tests run 0.6 seconds before checking a finished change.
            Const(interaction, "isInteractble", true, "interactionType", Kind, "neutralState", Neutral, "otherState", Other,
                "toOtherStateDuration", 0.5f, "toNeutralStateDuration", 0.5f, "toCanInteractDuration", 0.5f);
            Link(interaction, "interactionTarget", Target);
            // Only standard interactions have an interactionObjectDistance field to link.
            if (interaction is StandardInteraction)
                Link(interaction, "interactionObjectDistance", Distance);
            // Pickup and use set their own target object interaction; the others act on the aimed one.
            if (interaction is StandardInteraction && !(interaction is PickupInteraction || interaction is UseInteraction))
                Link(interaction, "targetObjectInteraction", TargetInteraction);
            return interaction;
        }

        protected RayCastObjectInteraction Door(string name, Vector3 position, LANREVAN.Interaction.Interaction interaction) =>
            Thing<RayCastObjectInteraction>(name, position, interaction);

        /// <summary>A scene object with a box collider, an InteractionObject and one object interaction in the neutral state.</summary>
        protected T Thing<T>(string name, Vector3 position, LANREVAN.Interaction.Interaction interaction, Action<T> setup = null) where T : ObjectInteraction
        {
            var go = new GameObject(name);
            go.transform.position = position;
            // The object stays inactive so that, under Unity's rules, the added components' Awake
            // and OnEnable run only at activation below, after all fields are set.
            go.SetActive(false);
            var collider = go.AddComponent<BoxCollider>();
            var oi = go.AddComponent<T>();
            // InteractionObject is not added here; the code expects adding T to have brought it
            // along.
            var io = go.GetComponent<InteractionObject>();
            Const(io, "objectType", ObjectKind);
            io.Interactions.Add(oi);
            oi.InteractionType = interaction;
            oi.CurrentState = Neutral;
            if (oi is RayCastObjectInteraction ray)
            {
                // Ray objects use their own box as the collider the ray must hit, within a 3-unit
                // reach.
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
            socket.parent = parent;
            return socket;
        }

        protected static InteractionObject Owner(Component objectInteraction) => objectInteraction.GetComponent<InteractionObject>();

        /// <summary>
        /// Vectors count as equal when they differ by less than 0.001 in length.
        /// </summary>
        protected static void Near(Vector3 expected, Vector3 actual) => Xunit.Assert.True((expected - actual).magnitude < 1e-3f, $"{expected} != {actual}");
    }
}
