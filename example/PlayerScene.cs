/*
 * Builds a player whose input system polls an interact key and four axes into float variables,
 * which drive movement and camera look, then scripts device input and checks the outcome. Input
 * and Interact are kept in static properties so the interaction section can reuse them after this
 * run. Start begins input polling, movement and looking; Hold sets an axis, runs for a time and
 * resets it. The run returns true only if the key counted once and the player ends turned about 90
 * degrees, moved along both z and x, and pitched within the checked range.
 */
using System;
using System.Collections.Generic;
using LANREVAN.Input;
using LANREVAN.ModularSetup;
using LANREVAN.PlayerController;
using UnityEngine;
using static Example.Program;

namespace Example
{
    /// <summary>Player input (LANREVAN.Input) polled into shared variables that drive the player controller (LANREVAN.PlayerController).</summary>
    public static class PlayerScene
    {
        /// <summary>The player's input system and its interact key, which the interaction section uses too.</summary>
        internal static PlayerInputSystem Input { get; private set; }
        internal static KeyInputAction Interact { get; private set; }

        public static bool Run()
        {
            // Assets: the input system, its actions and the variables they write.
            var input = Input = Asset<PlayerInputSystem>("Player Input System");
            ((FloatReference)EngineHost.GetField(input, "inputUpdateDelayInSeconds")).value = 0f;
            var interact = Interact = Asset<KeyInputAction>("Interact");
            ((Reference<KeyCode, KeyCodeVariable>)EngineHost.GetField(interact, "inputAxisName")).value = KeyCode.E;
            var inputActions = (List<InputAction>)EngineHost.GetField(input, "inputActions");
            inputActions.Add(interact);
            // Each call makes an AxisInputAction that reads the named axis, links its axisValue to
            // a new FloatVariable, adds the action to the input system's list and returns the
            // variable for the controller to read.
            FloatVariable Axis(string axisName)
            {
                var action = Asset<AxisInputAction>(axisName);
                ((Reference<string, StringVariable>)EngineHost.GetField(action, "inputAxisName")).value = axisName;
                var variable = Asset<FloatVariable>(axisName + " value");
                Link(action, "axisValue", variable);
                inputActions.Add(action);
                return variable;
            }
            var forward = Axis("Vertical");
            var sideward = Axis("Horizontal");
            var lookX = Axis("Mouse X");
            var lookY = Axis("Mouse Y");

            // The scene: a player body with a camera, built inactive and activated as a scene load does.
            var player = new GameObject("Player");
            player.SetActive(false);
            var camera = Child(player, "Camera").AddComponent<Camera>();
            var movement = player.AddComponent<CharacterControllerMovement>();
            // Fetched rather than added, so a CharacterController must already be on the player
            // once CharacterControllerMovement is added.
            EngineHost.SetField(movement, "characterController", player.GetComponent<CharacterController>());
            ((FloatReference)EngineHost.GetField(movement, "movementSpeed")).value = 3f;
            Link(movement, "forwardMovement", forward);
            Link(movement, "sidewardMovement", sideward);
            var look = player.AddComponent<PlayerLook>();
            ((CameraReference)EngineHost.GetField(look, "playerCamera")).value = camera;
            ((TransformReference)EngineHost.GetField(look, "playerTransform")).value = player.transform;
            Link(look, "lookX", lookX);
            Link(look, "lookY", lookY);
            foreach (var (field, value) in new[] { ("lookSpeedX", 1.5f), ("lookSpeedY", 1f), ("xMinRotLimit", -0.3f), ("xMaxRotLimit", 0.3f), ("yMinRotLimit", -1f), ("yMaxRotLimit", 1f) })
                ((FloatReference)EngineHost.GetField(look, field)).value = value;

            var onStart = player.AddComponent<OnStartGameEvent>();
            onStart.OnStart.AddListener(input.StartSystem);
            onStart.OnStart.AddListener(movement.StartMoving);
            onStart.OnStart.AddListener(look.StartLooking);
            int interactions = 0;
            Event(interact, "OnInputUsed").AddListener(() => interactions++);
            Event(interact, "OnInputUsed").AddListener(() => Console.WriteLine($"[{Time.time:0.00}s] '{interact.name}' key pressed: the player at {Where(player)} interacts"));
            player.SetActive(true);
            // One frame lets Start run, so the line below reports the input system as running.
            EngineHost.Frame();
            Console.WriteLine($"[{Time.time:0.00}s] '{input.name}' running: {input.isSystemRunning}, player at {Where(player)}");

            // The host's scripted devices: walk forward, turn with the mouse, walk on, look down to the limit, press the interact key.
            Hold("Vertical", 1f, 1f, player);
            Hold("Mouse X", 1f, 1f, player);
            // This forward walk comes after the 90 degree turn, so it is the one that moves the
            // player along x; the checks want x > 1 from it and z > 2.5 from the first walk.
            Hold("Vertical", 1f, 0.5f, player);
            Hold("Mouse Y", -1f, 1f, player);
            EngineHost.PressKey(KeyCode.E);
            EngineHost.Frames(2);
            EngineHost.ReleaseKey(KeyCode.E);
            EngineHost.Frames(2);

            input.StopSystem();
            movement.StopMoving();
            look.StopLooking();
            // localEulerAngles reports 0 to 360, and a downward tilt about x is positive, so the
            // check below looks for a value between 34 and 36.
            float pitch = camera.transform.localEulerAngles.x;
            Console.WriteLine($"[{Time.time:0.00}s] '{input.name}' running: {input.isSystemRunning}; camera pitched down {pitch:0} degrees (its limit)");
            var position = player.transform.position;
            // One press held for two frames must count as exactly one OnInputUsed, and the yaw may
            // differ from 90 by less than one degree.
            return interactions == 1 && Math.Abs(player.transform.eulerAngles.y - 90f) < 1f && position.z > 2.5f && position.x > 1f && pitch > 34f && pitch < 36f;
        }

        static void Hold(string axis, float value, float seconds, GameObject player)
        {
            EngineHost.SetAxis(axis, value);
            EngineHost.RunFor(seconds);
            EngineHost.SetAxis(axis, 0f);
            // The extra frame after zeroing the axis lets the zero be read before the position is
            // printed and the next axis is set.
            EngineHost.Frame();
            Console.WriteLine($"[{Time.time:0.00}s] '{axis}' held at {value} for {seconds}s: player at {Where(player)}, facing {player.transform.eulerAngles.y:0} degrees");
        }

        static string Where(GameObject go) => $"({go.transform.position.x:0.0}, {go.transform.position.z:0.0})";
    }
}
