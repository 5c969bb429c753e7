/*
 * Wires a ray system, a door interaction and the player's shared input into a scene, then opens
 * and closes the door with two presses of E. The ray system writes what it aims at into variable
 * assets, the door's StandardInteraction reads the same assets, and the interact key's event calls
 * the aimed interaction. PlayerScene.Run must run first, since it sets the Input system and
 * Interact key this section reuses. The run returns true only if the first press opens the door
 * and the second, made after the transition ends, closes it.
 */
using System;
using LANREVAN.Interaction;
using LANREVAN.ModularSetup;
using UnityEngine;
using static Example.Program;

namespace Example
{
    /// <summary>A player's ray aimed at a door with a standard interaction, opened and closed with the input section's interact key.</summary>
    public static class InteractionScene
    {
        public static bool Run()
        {
            // Assets: two states, the interaction's type, the door's object type and the shared variables.
            var closed = Asset<InteractionState>("Closed");
            var open = Asset<InteractionState>("Open");
            var target = Asset<InteractionObjectVariable>("Aimed Object");
            var targetInteraction = Asset<ObjectInteractionVariable>("Aimed Object Interaction");
            var aimed = Asset<InteractionVariable>("Aimed Interaction");
            var distance = Asset<FloatVariable>("Aimed Distance");
            var canInteract = Asset<BoolVariable>("Can Interact With Aimed");
            var eye = Asset<GameObjectVariable>("Player Eye");

            // The ray system writes what the player aims at; the interaction reads the same variables.
            var ray = Asset<RayCastInteractionSystem>("Player Ray");
            // Each output of the ray is linked to its own variable asset; the door interaction is
            // linked below to three of these same assets, which is how the aimed object reaches
            // it.
            Link(ray, "rayStartPosition", eye);
            Link(ray, "rayCastedInteractionTarget", target);
            Link(ray, "rayCastedObjectInteraction", targetInteraction);
            Link(ray, "rayCastedInteraction", aimed);
            Link(ray, "raycastedObjectDistance", distance);
            Link(ray, "canInteractRaycastedObjectInteraction", canInteract);
            ((FloatReference)EngineHost.GetField(ray, "rayDistance")).value = 5f;
            // ~0 sets every bit, so the ray can hit objects on any layer.
            EngineHost.SetField(ray, "rayCastMask", (LayerMask)~0);

            var openDoor = Asset<StandardInteraction>("Open Door");
            ((BoolReference)EngineHost.GetField(openDoor, "isInteractble")).value = true;
            ((InteractionTypeReference)EngineHost.GetField(openDoor, "interactionType")).value = Asset<InteractionType>("Door");
            ((InteractionStateReference)EngineHost.GetField(openDoor, "neutralState")).value = closed;
            ((InteractionStateReference)EngineHost.GetField(openDoor, "otherState")).value = open;
            ((FloatReference)EngineHost.GetField(openDoor, "toOtherStateDuration")).value = 0.5f;
            ((FloatReference)EngineHost.GetField(openDoor, "toNeutralStateDuration")).value = 0.5f;
            Link(openDoor, "interactionTarget", target);
            Link(openDoor, "targetObjectInteraction", targetInteraction);
            Link(openDoor, "interactionObjectDistance", distance);
            var isInteracting = (BoolReference)EngineHost.GetField(openDoor, "isInteracting");

            // The scene: the player's eye looks along +z at a door 2 m away. Built inactive, activated once set.
            var scene = new GameObject("Interaction Scene");
            scene.SetActive(false);
            eye.value = Child(scene, "Player Eye");
            var door = Child(scene, "Door");
            // The eye sits at the origin, so the door 2 m ahead is within the ray's 5 m and the 3
            // m maximum interaction distance set below.
            door.transform.position = new Vector3(0, 0, 2);
            var doorCollider = door.AddComponent<BoxCollider>();
            var doorInteraction = door.AddComponent<RayCastObjectInteraction>();
            // Read with GetComponent rather than added, so it must already be on the door once
            // RayCastObjectInteraction is added; a null here would throw on the next line.
            var doorObject = door.GetComponent<InteractionObject>();
            ((InteractionObjectTypeReference)EngineHost.GetField(doorObject, "objectType")).value = Asset<InteractionObjectType>("Door Object");
            doorObject.Interactions.Add(doorInteraction);
            doorInteraction.InteractionType = openDoor;
            doorInteraction.CurrentState = closed;
            doorInteraction.TargetColliders.Add(doorCollider);
            ((FloatReference)EngineHost.GetField(doorInteraction, "maxInteractionDistance")).value = 3f;

            // The player's interact key (the input section's KeyInputAction) interacts with what the ray aims at.
            var onStart = Child(scene, "Player").AddComponent<OnStartGameEvent>();
            onStart.OnStart.AddListener(ray.StartSystem);
            onStart.OnStart.AddListener(PlayerScene.Input.StartSystem);
            Event(PlayerScene.Interact, "OnInputUsed").AddListener(aimed.OnInteract);
            Event(ray, "OnStarrtTargetingInteractable").AddListener(() =>
                Console.WriteLine($"[{Time.time:0.00}s] '{ray.name}' aims at '{target.value.name}': '{aimed.value.name}', {distance.value:0.00} m, can interact: {canInteract.value}"));
            Event(openDoor, "onOtherStateEvent").AddListener(() => Console.WriteLine($"[{Time.time:0.00}s] '{openDoor.name}': '{door.name}' is now {doorInteraction.CurrentState.name}"));
            Event(openDoor, "onNeutralStateEvent").AddListener(() => Console.WriteLine($"[{Time.time:0.00}s] '{openDoor.name}': '{door.name}' is now {doorInteraction.CurrentState.name}"));

            scene.SetActive(true);
            // Three frames let Start start both systems and let the ray aim at the door before the
            // first press.
            EngineHost.Frames(3);

            PressInteract();
            // The state is read right after the press, so the door must already report Open even
            // though its 0.5 s transition is still running.
            bool opened = doorInteraction.CurrentState == open;
            // Waits at most 2 s for the 0.5 s transition to end, so the second press is not made
            // while the interaction is still running.
            EngineHost.RunUntil(() => !isInteracting.value, 2f);
            PressInteract();
            bool done = opened && doorInteraction.CurrentState == closed;
            ray.StopSystem();
            PlayerScene.Input.StopSystem();
            UnityEngine.Object.Destroy(scene);
            // Destroy takes effect at the end of a frame, so one frame runs to remove the scene
            // before the next section starts.
            EngineHost.Frame();
            return done;
        }

        static void PressInteract()
        {
            Console.WriteLine($"[{Time.time:0.00}s] The player presses the interact key");
            // Holds E for two frames and waits two more after release, so the key is seen pressed
            // and then released before anything reads it again.
            EngineHost.PressKey(KeyCode.E);
            EngineHost.Frames(2);
            EngineHost.ReleaseKey(KeyCode.E);
            EngineHost.Frames(2);
        }
    }
}
