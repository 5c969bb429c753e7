/*
 * Exercises the presentation-side components. Trigger detectors report interaction objects
 * entering and leaving a zone. Outline appends mask and fill material instances to renderers and
 * bakes values into mesh uv4. Mount components switch mount targets on and look up paired layer
 * setters. Each test builds scene objects and assets through the Interactions fixture, wires
 * serialized fields by name, counts named events, advances the engine with EngineHost, and then
 * asserts on variables, counters and materials. Detector, Triangle, Shape and Outlined are local
 * builders shared by several tests.
 */
using System.Collections.Generic;
using System.Linq;
using LANREVAN.Interaction;
using LANREVAN.Misc;
using LANREVAN.ModularSetup;
using UnityEngine;
using Xunit;

namespace Tests.Interaction
{
    public class PresentationTests : Interactions
    {
        /// <summary>
        /// Adds a detector of type T to the zone's object. It checks from awake every 0.1 s against
        /// all layers and only the given trigger, and writes objects that enter or leave into the
        /// two variables. The generic parameter lets one builder cover both the namespaced and the
        /// global IsInteractionObjectInTrigger.
        /// </summary>
        T Detector<T>(Collider zone, InteractionObjectVariable entering, InteractionObjectVariable exiting) where T : MonoBehaviourBase =>
            Add<T>(zone.gameObject, d =>
            {
                Const(d, "checkOnAwake", true, "checkDelay", 0.1f);
                // ~0 sets every bit, so no layer is filtered out.
                Set(d, "targetLayers", (LayerMask)~0);
                Set(d, "targetTriggers", new[] { zone });
                Set(d, "enteringTargetVariable", entering);
                Set(d, "exitingTargetVariable", exiting);
            });

        [Fact]
        public void TriggersReportTheCrateEnteringAndLeaving()
        {
            // The crate starts at x 10, well outside the zone, whose size of 4 gives half-extents
            // of 2 about the origin.
            var crate = Owner(Door("Crate", new Vector3(10, 0, 0), null));
            var zone = new GameObject("Zone").AddComponent<BoxCollider>();
            zone.size = Vector3.one * 4;
            zone.isTrigger = true;
            var (entering, exiting, inside) = (Asset<InteractionObjectVariable>(), Asset<InteractionObjectVariable>(), Asset<BoolVariable>());
            var namespaced = Detector<LANREVAN.Interaction.IsInteractionObjectInTrigger>(zone, entering, exiting);
            // Both detector classes watch the same zone and write the same variables, so each
            // entry and exit counter below is checked once per class.
            var global = Detector<global::IsInteractionObjectInTrigger>(zone, entering, exiting);
            var target = Add<IsTargetInTrigger>(zone.gameObject, d =>
            {
                Link(d, "isTargetInTrigger", inside);
                Set(d, "trigger", zone);
                Const(d, "target", crate.transform, "checkOnAwake", true, "checkingDistance", 5f, "checkDelayForDistance", 0.1f, "checkDelayForIsInTrigger", 0.1f);
            });
            var started = Count(target, "onStartChecking");
            var entered = new[] { Count(namespaced, "onObjectEntersTrigger"), Count(global, "onObjectEntersTrigger"), Count(target, "onEnterTrigger") };
            var left = new[] { Count(namespaced, "onObjectExitsTrigger"), Count(global, "onObjectExitsTrigger"), Count(target, "onExitTrigger") };
            // 0.3 s covers several 0.1 s check delays. With the crate still outside, nothing has
            // entered, inside stays false, and checking has started exactly once, from
            // checkOnAwake.
            EngineHost.RunFor(0.3f);
            Assert.Equal((null, false, 1), (entering.value, inside.value, started()));

            // Moving the crate to the zone centre should make all three components report one
            // entry on a later check.
            crate.transform.position = Vector3.zero;
            EngineHost.RunFor(0.3f);
            Assert.Equal((crate, true), (entering.value, inside.value));
            Assert.Equal(new[] { 1, 1, 1 }, entered.Select(n => n()));
            Assert.Contains(crate, global.inTriggerObjects);

            crate.transform.position = new Vector3(10, 0, 0);
            EngineHost.RunFor(0.3f);
            Assert.Equal((crate, false), (exiting.value, inside.value));
            // All six counters are exactly 1 after leaving, so no entry repeats while the crate
            // stays inside and each exit is reported once.
            Assert.Equal(new[] { 1, 1, 1, 1, 1, 1 }, entered.Concat(left).Select(n => n()));
            // The global detector's inTriggerObjects list holds the crate only while it is inside.
            Assert.Empty(global.inTriggerObjects);
        }

        [Fact]
        public void TriggerCheckersStartAgainWithOneLoopAfterAStopOrADisable()
        {
            // The resident starts inside the zone and the newcomer outside. This zone is not
            // marked as a trigger.
            var newcomer = Owner(Door("Newcomer", new Vector3(10, 0, 0), null));
            var resident = Owner(Door("Resident", Vector3.zero, null));
            var zone = new GameObject("Zone").AddComponent<BoxCollider>();
            zone.size = Vector3.one * 4;
            var checker = Detector<global::IsInteractionObjectInTrigger>(zone, Asset<InteractionObjectVariable>(), Asset<InteractionObjectVariable>());
            // A delay of 0 overrides the 0.1 s set by the builder.
            Const(checker, "checkDelay", 0f);
            var target = Add<IsTargetInTrigger>(zone.gameObject, d =>
            {
                Link(d, "isTargetInTrigger", Asset<BoolVariable>());
                Set(d, "trigger", zone);
                Const(d, "target", resident.transform, "checkOnAwake", true, "checkingDistance", 5f);
            });
            var (entered, exited, started) = (Count(checker, "onObjectEntersTrigger"), Count(checker, "onObjectExitsTrigger"), Count(target, "onStartChecking"));
            EngineHost.Frames(5);

            // The two restart paths under test are stopping and restarting in the same frame, and
            // disabling then re-enabling the target before calling StartChecking.
            checker.StopChecking();
            checker.StartChecking();
            newcomer.transform.position = Vector3.zero;
            target.enabled = false;
            EngineHost.Frames(5);
            target.enabled = true;
            target.StartChecking();
            EngineHost.Frame();

            // The expected counts are three entries, no exits and only two starts: one on awake
            // and one from the explicit StartChecking. These are the counts expected when each
            // restart leaves a single checking loop running.
            Assert.Equal((3, 0), (entered(), exited()));
            Assert.Equal(2, started());
        }

        [Fact]
        public void OutlineAddsTwoColouredMaterialInstancesAndTakesThemOffAgain()
        {
            // Three vertices all at the origin, with normals along x, y and z.
            var mesh = new Mesh { vertices = new Vector3[3], normals = new[] { Vector3.right, Vector3.up, Vector3.forward }, triangles = new[] { 0, 1, 2 } };
            var crate = new GameObject("Crate");
            crate.AddComponent<MeshFilter>().sharedMesh = mesh;
            var renderer = crate.AddComponent<MeshRenderer>();
            var wood = new Material((Shader)null) { name = "Wood" };
            renderer.sharedMaterials = new[] { wood };
            var outline = Add<Outline>(crate, o =>
            {
                Set(o, "renderers", new List<Renderer> { renderer });
                Set(o, "defaultOutlineMaskMaterial", new Material((Shader)null) { name = "OutlineMask" });
                Set(o, "defaultOutlineFillMaterial", new Material((Shader)null) { name = "OutlineFill" });
                // startOnAwake means outlining is already applied when Add returns, so the
                // materials can be read straight away.
                Const(o, "startOnAwake", true, "outlineColor", Color.red, "outlineWidth", 4f);
            });

            // This array is read once. Later assertions on materials[2] still see the new colour
            // and mode, so the setters change the existing fill instance rather than swapping it.
            var materials = renderer.sharedMaterials;
            // The two outline materials are appended after the renderer's own, as instances
            // carrying the (Instance) suffix.
            Assert.Equal(new[] { "Wood", "OutlineMask (Instance)", "OutlineFill (Instance)" }, materials.Select(m => m.name));
            Assert.Equal((Color.red, 4f), (materials[2].GetColor("_OutlineColor"), materials[2].GetFloat("_OutlineWidth")));
            Assert.Equal((float)UnityEngine.Rendering.CompareFunction.Always, materials[2].GetFloat("_ZTest"));
            // 0.577 is the x of (1, 1, 1) normalised, which is the direction the three unit
            // normals sum to. Every vertex gets the same baked value.
            Assert.All(mesh.uv4, uv => Assert.Equal(0.577f, uv.x, 3));

            outline.OutlineColor = Color.blue;
            // SilhouetteOnly shows up on the fill material as an outline width of 0 and a ZTest of
            // Greater.
            outline.OutlineMode = Outline.Mode.SilhouetteOnly;
            Assert.Equal((Color.blue, 0f), (materials[2].GetColor("_OutlineColor"), materials[2].GetFloat("_OutlineWidth")));
            Assert.Equal((float)UnityEngine.Rendering.CompareFunction.Greater, materials[2].GetFloat("_ZTest"));

            // Stopping removes both instances and leaves only the original material.
            outline.StopOutlining();
            Assert.Equal(new[] { wood }, renderer.sharedMaterials);
        }

        /// <summary>
        /// The same single triangle as in the outline test, built fresh so each test can own
        /// separate mesh instances.
        /// </summary>
        static Mesh Triangle() => new Mesh { vertices = new Vector3[3], normals = new[] { Vector3.right, Vector3.up, Vector3.forward }, triangles = new[] { 0, 1, 2 } };

        /// <summary>
        /// Creates a mesh renderer on a new object. A null parent leaves it at the root.
        /// </summary>
        static Renderer Shape(string name, Mesh mesh, Transform parent = null)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent);
            go.AddComponent<MeshFilter>().sharedMesh = mesh;
            return go.AddComponent<MeshRenderer>();
        }

        /// <summary>
        /// Adds an Outline over the given renderers with its own mask and fill materials.
        /// startOnAwake decides whether outlining begins as soon as the component is added.
        /// </summary>
        static Outline Outlined(GameObject go, bool startOnAwake, params Renderer[] renderers) => Add<Outline>(go, o =>
        {
            Set(o, "renderers", renderers.ToList());
            Set(o, "defaultOutlineMaskMaterial", new Material((Shader)null) { name = "OutlineMask" });
            Set(o, "defaultOutlineFillMaterial", new Material((Shader)null) { name = "OutlineFill" });
            Const(o, "startOnAwake", startOnAwake);
        });

        [Fact]
        public void OutlineBakesPastASkinnedRendererAndAChildMeshItDoesNotOutline()
        {
            // lid is shared by the crate's own renderer and by the separately outlined Lid object.
            // body belongs to a child that the crate outlines.
            var (body, lid) = (Triangle(), Triangle());
            var crate = Shape("Crate", lid).gameObject;
            // The skinned renderer's mesh has two vertices and no normals or triangles.
            var skin = new GameObject("Skin").AddComponent<SkinnedMeshRenderer>();
            skin.sharedMesh = new Mesh { vertices = new Vector3[2] };
            skin.transform.SetParent(crate.transform);
            // The crate outlines the skinned child and Body, but not its own renderer.
            Outlined(crate, true, skin, Shape("Body", body, crate.transform));
            var outlinedLid = Shape("Lid", lid);
            Outlined(outlinedLid.gameObject, true, outlinedLid);

            Assert.Empty(EngineHost.Errors);
            Assert.All(body.uv4.Concat(lid.uv4), uv => Assert.Equal(0.577f, uv.x, 3));
            // Each mesh's uv4 length matches its vertex count: 3 for each triangle and 2 for the
            // skinned mesh.
            Assert.Equal((3, 3, 2), (body.uv4.Length, lid.uv4.Length, skin.sharedMesh.uv4.Length));
        }

        [Fact]
        public void OutlineSettingsMadeBeforeOutliningApplyWhenItStarts()
        {
            var crate = Shape("Crate", Triangle());
            // startOnAwake is false here, so no outline materials exist while the settings below
            // are made.
            var outline = Outlined(crate.gameObject, false, crate);

            outline.OutlineColor = Color.green;
            outline.OutlineWidth = 2f;
            outline.OutlineMode = Outline.Mode.OutlineHidden;
            // StartOutlining must pick up the stored colour, width and mode. OutlineHidden shows
            // as ZTest Greater.
            outline.StartOutlining();

            // The fill material is the last one appended.
            var fill = crate.sharedMaterials.Last();
            Assert.Equal((Color.green, 2f), (fill.GetColor("_OutlineColor"), fill.GetFloat("_OutlineWidth")));
            Assert.Equal((float)UnityEngine.Rendering.CompareFunction.Greater, fill.GetFloat("_ZTest"));
        }

        [Fact]
        public void MountsThatAcceptTheTargetedMountableAreSwitchedOn()
        {
            // Two mount types, each given to one mount. The lamp accepts rails and the coat
            // accepts hooks.
            var rails = Asset<MountType>();
            var hooks = Asset<MountType>();
            var collection = Asset<MountObjectInteractionTargetMountableActiveDoubleValueRuntimeSet>();
            var system = AssetWith<TargetMountableActiveSystem>("collection", collection);
            var actives = new List<TargetMountableActive>();
            foreach (var type in new[] { rails, hooks })
            {
                var mount = Thing<MountObjectInteraction>(type.name, Vector3.zero, null, m => Set(m, "type", type));
                actives.Add(Add<TargetMountableActive>(mount.gameObject, t =>
                {
                    Set(t, "collectionRuntimeSet", collection);
                    // addToCollectionOnEnable registers each TargetMountableActive in the
                    // collection the system was built with.
                    Const(t, "addToCollectionOnEnable", true);
                    Set(t, "targetMountObjectInteractions", new List<MountObjectInteraction> { mount });
                }));
            }
            var lamp = Thing<MountableObjectInteraction>("Lamp", Vector3.zero, null, l => l.MountTypes.Add(rails));
            var coat = Thing<MountableObjectInteraction>("Coat", Vector3.zero, null, l => l.MountTypes.Add(hooks));
            var railOn = Count(actives[0], "onSetActive");
            var railOff = Count(actives[0], "onSetInactive");

            system.StartSystem();
            system.ActivateMountObjectInteractions(lamp);
            Assert.Equal((true, false, 1), (actives[0].TargetMountableIsActive, actives[1].TargetMountableIsActive, railOn()));
            // Activating for the coat turns the rails mount off, counted once by onSetInactive,
            // and the hooks mount on. Only mounts whose type the targeted mountable lists stay
            // active.
            system.ActivateMountObjectInteractions(coat);
            Assert.Equal((false, true, 1), (actives[0].TargetMountableIsActive, actives[1].TargetMountableIsActive, railOff()));
            system.DeactivateMountObjectInteractions(coat);
            Assert.False(actives[1].TargetMountableIsActive);

            // GetItem stores its match in the private getItemResult field, read back by name. A
            // mount finds the TargetMountableActive paired with it as value2.
            collection.GetItem(actives[1].GetComponent<MountObjectInteraction>());
            Assert.Same(actives[1], Get<MountObjectInteractionTargetMountableActiveDoubleValueReference>(collection, "getItemResult").value.value2);
        }

        [Fact]
        public void MountedObjectsPairedLayerSettersChangeTheirObjectsLayers()
        {
            // Layer 9 is named Mounted so that SetLayerByName can resolve it.
            EngineHost.SetLayer(9, "Mounted");
            var lamp = Thing<MountableObjectInteraction>("Lamp", Vector3.zero, null);
            var bulb = new GameObject("Bulb");
            var setter = Add<GameObjectsSetLayer>(lamp.gameObject, s => Set(s, "targets", new List<GameObject> { bulb }));
            var pairs = Asset<MountableObjectInteractionGameObjectSetLayerDoubleValueRuntimeSet>();
            var pairing = Add<ChangeMountableObjectInteractionGameObjectSetLayerDoubleValueRuntimeSet>(lamp.gameObject, c => Set(c, "runtimeSet", pairs));
            // The pairing's value ties the lamp to its layer setter before the pairing is added to
            // the pairs set.
            Get<MountableObjectInteractionGameObjectSetLayerDoubleValue>(pairing, "changeValue").Setup(lamp, setter);
            pairing.AddToRuntimeSet();
            var layers = Add<SetMountedObjectsGameObjectsSetLayer>("Mounted Layers", s => Set(s, "targets", pairs));

            // The door is not a mountable, so adding it logs the message checked below and only
            // the lamp takes part.
            layers.AddMountedObject(Door("Door", Vector3.one * 5, null));
            layers.AddMountedObject(lamp);
            layers.SetLayerByName("Mounted");
            Assert.True(Logged("Target is not of mountable object interaction type"));
            Assert.Equal(9, bulb.layer);
            // After removal the lamp's setter is left alone, so the bulb keeps layer 9 when layer
            // 0 is applied.
            layers.RemoveMountedObject(lamp);
            layers.SetLayerByIndex(0);
            Assert.Equal(9, bulb.layer);

            // A variable stub holding the lamp serves as the lookup key for the pairs set.
            var found = Asset<MountableObjectInteractionVariableStub>();
            found.value = lamp;
            pairs.GetItem(found);
            Assert.Same(setter, Get<MountableObjectInteractionGameObjectSetLayerDoubleValueReference>(pairs, "getItemResult").value.value2);
            pairing.RemoveFromRuntimeSet();
            Assert.Empty(pairs.GetItems());
        }
    }
}
