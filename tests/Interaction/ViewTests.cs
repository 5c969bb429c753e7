/*
 * Tests two view interactions run through the engine host. The first checks that a canvas
 * interaction moves a zoom camera onto a screen's socket and swaps which camera is enabled, then
 * reverses all of it on a second use. The second checks that a useable-object system raycasts from
 * the mouse and forwards hover and click to a panel. The system reaches the panel through a
 * variable asset wired to its hover and click events. Shared assets carry the hovered object and a
 * busy flag between the system and the panel.
 */
using System;
using System.Reflection;
using LANREVAN.Interaction;
using LANREVAN.ModularSetup;
using UnityEngine;
using Xunit;

namespace Tests.Interaction
{
    public class ViewTests : Interactions
    {
        [Fact]
        public void CanvasInteractionMovesTheZoomCameraOntoTheScreenAndBack()
        {
            // The zoom camera starts as a disabled child of Eye, so the return trip can be checked
            // against Eye.transform as its parent.
            var player = Eye.AddComponent<Camera>();
            var zoom = new GameObject("Zoom Camera").AddComponent<Camera>();
            zoom.transform.parent = Eye.transform;
            zoom.enabled = false;
            var canvas = Interaction<CanvasInteraction>("Use Screen");
            // Gives the canvas interaction both cameras under the field names it reads.
            Const(canvas, "playerCamera", player, "canvasInteractionCamera", zoom);
            var inUse = Get<BoolReference>(canvas, "isUsingCanvasInteraction");
            var screen = Thing<CanvasObjectInteraction>("Screen", new Vector3(0, 0, 2), canvas);
            var socket = Socket("Screen Camera Socket", new Vector3(0, 0.5f, 1.5f), screen.transform);
            // The socket is tilted, so the forward check below proves that rotation is matched as
            // well as position.
            socket.rotation = Quaternion.Euler(10, 0, 0);
            screen.SetCameraSocket(socket);
            RaySystem().StartSystem();
            // One frame lets the started ray system run before Aimed is used.
            EngineHost.Frame();

            Aimed.OnInteract();
            Assert.Same(socket, zoom.transform.parent);
            Near(socket.position, zoom.transform.position);
            Near(socket.forward, zoom.transform.forward);
            Assert.True(zoom.enabled && !player.enabled && inUse.value);

            // The second OnInteract on the same target must undo the first: the zoom camera goes
            // back under Eye, the player camera is re-enabled and the flag is cleared.
            EngineHost.RunFor(0.6f);
            Aimed.OnInteract();
            Assert.Same(Eye.transform, zoom.transform.parent);
            Assert.True(player.enabled && !zoom.enabled && !inUse.value);
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void MouseHoverAndClickReachTheMatchingUseInteractObject()
        {
            var (hovered, busy) = (Asset<GameObjectVariable>(), Asset<BoolVariable>());
            // ~0 sets every bit, so the raycast can hit any layer.
            var system = AssetWith<UseableObjectSystem>("rayCastMask", (LayerMask)~0);
            Link(system, "currentHoveredGameObject", hovered);
            Link(system, "isCurrentlyInteractingWithObject", busy);

            var button = new GameObject("Button").AddComponent<BoxCollider>();
            button.transform.position = new Vector3(0, 0, 2);
            // UseInteractObject is a non-public nested type, so the entry is built by reflection
            // and packed into a typed one-element array that the field can accept.
            var entryType = typeof(UseableObjectInteraction).GetNestedType("UseInteractObject", BindingFlags.NonPublic);
            var entry = typeof(EngineHost).GetMethod(nameof(EngineHost.Create)).MakeGenericMethod(entryType).Invoke(null, null);
            Set(entry, "targetCollider", button);
            Const(entry, "interactionDuration", 1f);
            var entries = Array.CreateInstance(entryType, 1);
            entries.SetValue(entry, 0);
            var panel = Add<UseableObjectInteraction>("Panel", p =>
            {
                Set(p, "useInteractObjects", entries);
                Link(p, "usingInteraction", busy);
                Link(p, "useInteractObject", hovered);
            });
            var panelVariable = AssetWith<UseableObjectInteractionVariable>("Value", panel);
            Get<UnityEvent>(system, "onHoverGameObject").AddListener(panelVariable.OnStartUseHover);
            Get<UnityEvent>(system, "onNoHover").AddListener(panelVariable.OnStopUseHover);
            Get<UnityEvent>(system, "onInteractHoverGameObject").AddListener(panelVariable.OnUseInteract);
            // Each Count result is a function that reads how many times that event has fired so
            // far.
            var startHover = Count(entry, "onStartHover");
            var stopHover = Count(entry, "onStopHover");
            var clicked = Count(entry, "onInteract");
            var ended = Count(entry, "onEndInteract");
            var used = Count(panel, "onUseInteraction");

            system.StartSystem();
            // No camera is tagged MainCamera yet, so two frames must produce no hover.
            EngineHost.Frames(2);
            Assert.Equal(0, startHover());
            new GameObject("Main Camera").AddComponent<Camera>().tag = "MainCamera";
            EngineHost.SetMousePosition(new Vector3(960, 540));
            EngineHost.Frames(3);
            // With a main camera at the origin and the mouse on screen, the ray is expected to hit
            // the button placed 2 units ahead.
            Assert.Equal((button.gameObject, 1), (hovered.value, startHover()));

            system.Interact();
            Assert.Equal((1, true), (clicked(), busy.value));
            EngineHost.Frame();
            // A second Interact while busy fires no further onInteract, but it does end the hover,
            // so stopHover reaches 1.
            system.Interact();
            Assert.Equal((1, 1), (stopHover(), clicked()));

            // 1.1 s is past the entry's 1 s interactionDuration. Busy clears, onEndInteract fires
            // once and hovering starts again, bringing startHover to 2.
            EngineHost.RunFor(1.1f);
            Assert.Equal((false, 1, 2), (busy.value, ended(), startHover()));
            EngineHost.SetMousePosition(Vector3.zero);
            EngineHost.Frame();
            // With the mouse moved off the button the ray misses, so hovered is cleared and
            // stopHover reaches 2.
            Assert.Equal((null, 2), (hovered.value, stopHover()));

            // With an object that matches no entry, no entry fires and busy stays false, yet the
            // panel's own onUseInteraction still counts a second time.
            hovered.value = new GameObject("Wall");
            panel.OnUseObjectInteraction();
            Assert.Equal((1, false, 2), (clicked(), busy.value, used()));
        }
    }
}
