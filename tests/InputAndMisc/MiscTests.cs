/*
 * Checks the small LANREVAN.Misc components one at a time: transform setters, snapping and
 * parenting, material emission and LOD swaps, layers set through a variable, toggle groups, date
 * strings, footsteps, frame-rate limiting, a boolean switch and the Explain logger. Each test
 * builds GameObjects and components directly or through the Scene helpers and calls public methods
 * in sequence. It then asserts on transforms, materials, logged messages and the exact order of
 * events heard by listeners. Near compares vectors within a magnitude of 0.001, because rotations
 * and world positions pass through floats.
 */
using System;
using System.Collections.Generic;
using LANREVAN.Misc;
using LANREVAN.ModularSetup;
using UnityEngine;
using Xunit;
using static Tests.InputAndMisc.Inspector;

namespace Tests.InputAndMisc
{
    public class MiscTests : Scene
    {
        static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 1e-3f, $"{expected} != {actual}");

        [Fact]
        public void TransformHelpersPositionRotateScaleFlipSnapAndParent()
        {
            var parent = new GameObject("Parent");
            // With the parent at y 2, the world setters and local setters give different results.
            parent.transform.position = new Vector3(0, 2, 0);
            var item = Child(parent, "Item");
            var target = new GameObject("Target");
            target.transform.SetPositionAndRotation(new Vector3(5, 0, 5), Quaternion.Euler(0, 90, 0));
            var helpers = new GameObject("Helpers");
            var position = helpers.AddComponent<SetTransformPositionValue>();
            var rotation = helpers.AddComponent<SetTransformRotationValue>();
            var scale = helpers.AddComponent<SetTransformScaleValue>();
            var flip = helpers.AddComponent<FlipTransformValue>();
            position.SetRefrenceAsGameObject(item);
            rotation.SetRefrenceAsTransform(item.transform);
            scale.SetRefrenceAsGameObject(item);
            flip.SetRefrenceAsTransform(item.transform);

            // Trace: world (1,1,1), then local y 1 under the parent at y 2 gives world y 3, then
            // world x 3, so the item ends at (3,3,1).
            position.SetTransform(new Vector3(1, 1, 1));
            position.SetLocalY(1f);
            position.SetX(3f);
            Near(new Vector3(3, 3, 1), item.transform.position);
            // World Y 45 followed by local X 10; with an unrotated parent the Euler angles read
            // (10,45,0).
            rotation.SetY(45f);
            rotation.SetLocalX(10f);
            Near(new Vector3(10, 45, 0), item.transform.eulerAngles);
            // Copies the target's rotation, a yaw of 90.
            rotation.SetTransform(target.transform);
            Near(new Vector3(0, 90, 0), item.transform.eulerAngles);
            // Turns the item so that its forward axis points at the parent's position.
            rotation.SetLookAtRotation(parent.transform);
            Near((parent.transform.position - item.transform.position).normalized, item.transform.forward);
            // Scale (1,2,3), then z set to 4, then FlipX negates x to give (-1,2,4); FlipTransform
            // then negates all three axes to give (1,-2,-4).
            scale.SetScale(new Vector3(1, 2, 3));
            scale.SetZ(4f);
            flip.FlipX();
            Near(new Vector3(-1, 2, 4), item.transform.localScale);
            flip.FlipTransform();
            Near(new Vector3(1, -2, -4), item.transform.localScale);

            // Snapping moves the item onto the target but keeps the parent. ParentValueToTarget
            // then reparents the item, and its zero local position shows it sits exactly on the
            // target.
            Add<SnapToTargetTransform>(helpers, s => Constant(s, "targetTransform", target.transform)).SnapValueToTarget(item.transform);
            Near(target.transform.position, item.transform.position);
            Assert.Same(parent.transform, item.transform.parent);
            Add<ParentToTransform>(helpers, p => Constant(p, "targetTransform", target.transform)).ParentValueToTarget(item.transform);
            Assert.Same(target.transform, item.transform.parent);
            Near(Vector3.zero, item.transform.localPosition);
        }

        [Fact]
        public void MaterialHelpersScaleEmissionAndSwapLodMaterials()
        {
            var glow = new Material(Shader.Find("Standard")) { name = "Glow" };
            // Emission (1,0.5,0,1) on the shared material; the scaling asserted below is traced
            // from this value.
            glow.SetColor("_EmissionColor", new Color(1f, 0.5f, 0f, 1f));
            var renderers = new List<MeshRenderer>();
            for (int i = 0; i < 2; i++)
            {
                var renderer = new GameObject("LOD" + i).AddComponent<MeshRenderer>();
                // Both renderers share glow in slot 1, which materialID selects.
                renderer.sharedMaterials = new[] { new Material(Shader.Find("Standard")), glow };
                renderers.Add(renderer);
            }
            var emission = Add<AdjustMaterialsEmission>("lamp", a =>
            {
                Get<List<MeshRenderer>>(a, "meshRenderers").AddRange(renderers);
                Set(a, "materialID", 1);
                Constant(a, "getDefaultEmissionColorOnAwake", true);
            });

            // SetEmission(2) doubles every channel of the starting colour, alpha included, so
            // (1,0.5,0,1) becomes (2,1,0,2).
            emission.SetEmission(2f);
            Assert.All(renderers, r => Assert.Equal(new Color(2f, 1f, 0f, 2f), r.materials[1].GetColor("_EmissionColor")));
            // The shared glow asset keeps its colour, so the change lands on the per-renderer
            // materials read through r.materials.
            Assert.Equal(new Color(1f, 0.5f, 0f, 1f), glow.GetColor("_EmissionColor"));

            var broken = new Material(Shader.Find("Standard")) { name = "Broken" };
            var lod = Add<ChangeLODMeshMaterial>("lod", c =>
            {
                Get<List<MeshRenderer>>(c, "LODMeshrenders").AddRange(renderers);
                Constant(c, "materialIndex", 1);
                Set(c, "changeMaterial", broken);
            });
            // Puts broken into slot 1 (materialIndex) on every listed renderer.
            lod.ChangeMaterial();
            Assert.All(renderers, r => Assert.Same(broken, r.materials[1]));
        }

        [Fact]
        public void SetLayerMovesEveryTargetByNameOrIndexThroughItsVariable()
        {
            // Registers layer 8 under the name Interactable, so the lookup by name has something
            // to find.
            EngineHost.SetLayer(8, "Interactable");
            var targets = new[] { new GameObject("a"), new GameObject("b") };
            var setter = Add<GameObjectsSetLayer>("setter", s => Get<List<GameObject>>(s, "targets").AddRange(targets));
            var byName = Count(Get<UnityEvent>(setter, "onSetLayerByName"));
            var byIndex = Count(Get<UnityEvent>(setter, "onSetLayerByIndex"));
            var variable = Asset<GameObjectsSetLayerVariable>();

            // While the variable has no value, the call only logs a message.
            variable.SetLayerByName("Interactable");
            Assert.True(Logged("Cant set layer by name, no target"));
            variable.value = setter;
            variable.SetLayerByName("Interactable");
            Assert.All(targets, t => Assert.Equal(8, t.layer));
            // Setting by index 5 overwrites the earlier layer 8.
            variable.SetLayerByIndex(5);
            Assert.All(targets, t => Assert.Equal(5, t.layer));
            // The unknown name still raises onSetLayerByName, which makes two calls by name
            // (Interactable and Missing), while the targets keep layer 5.
            setter.SetLayerByName("Missing");

            Assert.Equal((2, 1), (byName(), byIndex()));
            Assert.Equal(5, targets[1].layer);
        }

        [Fact]
        public void ObjectTogglesInAGroupKeepOneOn()
        {
            var group = Add<ObjectToggleGroup>("group");
            var heard = new List<string>();
            // Each toggle joins the same group and records its three events, tagged with its name.
            ObjectToggle Toggle(string name) => Add<ObjectToggle>(name, t =>
            {
                Set(t, "toggleGroup", group);
                foreach (var e in new[] { "onToggledOn", "onToggledOff", "onToggledOffByToggleGroup" })
                    Get<UnityEvent>(t, e).AddListener(() => heard.Add(name + " " + e));
            });
            var a = Toggle("A");
            var b = Toggle("B");

            // Turning B on while A is on makes the group switch A off first, with both of A's off
            // events, before B's on event; the exact order is asserted below.
            a.IsOn = true;
            b.IsOn = true;
            Assert.Equal(new[] { "A onToggledOn", "A onToggledOff", "A onToggledOffByToggleGroup", "B onToggledOn" }, heard);
            Assert.Equal((false, true), (a.IsOn, b.IsOn));
            Assert.Same(b, Get<ObjectToggle>(group, "activeToggle"));

            // Turning an already-on toggle on again only logs and adds no events.
            b.IsOn = true;
            Assert.True(Logged("Toggle already on"));
            // SetAllTogglesOff turns B off and clears activeToggle; turning the already-off A off
            // afterwards only logs.
            group.SetAllTogglesOff();
            Assert.False(b.IsOn);
            Assert.Null(Get<ObjectToggle>(group, "activeToggle"));
            a.IsOn = false;
            Assert.True(Logged("Toggle not on"));
            // Six events in total: the four above plus two more from SetAllTogglesOff.
            Assert.Equal(6, heard.Count);
        }

        [Fact]
        public void SmallUtilitiesDatesFootstepsFrameRateAndSwitch()
        {
            var go = new GameObject("utilities");
            var date = Add<DynamicDate>(go, d => Set(d, "daysForFutureDate", 2));
            var text = Asset<StringVariable>();
            // The current date uses the long date format, while the future date, two days ahead,
            // uses the short format.
            date.GetCurrentDate(text);
            Assert.Equal(DateTime.Now.ToLongDateString(), text.value);
            date.GetFutureDate(text);
            Assert.Equal(DateTime.Now.AddDays(2).ToShortDateString(), text.value);

            var source = go.AddComponent<AudioSource>();
            var step = AudioClip.Create("step", 4410, 1, 44100, false);
            var footsteps = Add<PlayerFootstepSound>(go, f => { f.stepAudioSource = source; f.footsteps.Add(step); });
            // With only one clip in footsteps, the random pick can only be that clip.
            footsteps.PlayRandomFootStep();
            Assert.Equal(new[] { step }, EngineHost.PlayedClips(source));

            go.AddComponent<LimitFPS>();
            var toggled = new List<string>();
            var light = Add<Switch>(go, s =>
            {
                Set(s, "isOn", true);
                Get<UnityEngine.Events.UnityEvent<bool>>(s, "onSwitched").AddListener(on => toggled.Add("switched " + on));
                Get<UnityEngine.Events.UnityEvent<bool>>(s, "onSwitchedInverse").AddListener(on => toggled.Add("inverse " + on));
                Get<UnityEngine.Events.UnityEvent>(s, "onSwitchedOn").AddListener(() => toggled.Add("on"));
                Get<UnityEngine.Events.UnityEvent>(s, "onSwitchedOff").AddListener(() => toggled.Add("off"));
            });
            EngineHost.Frame();
            // After one frame, LimitFPS has set the target frame rate to 30 and vSyncCount to 0.
            Assert.Equal((30, 0), (Application.targetFrameRate, QualitySettings.vSyncCount));
            light.Toggle();
            light.Set(false);

            // The first three entries come before Toggle, with isOn starting true. Toggle then
            // gives switched False, inverse True and off, and Set(false) on an already-off switch
            // raises that same trio again.
            Assert.Equal(new[] { "switched True", "inverse False", "on", "switched False", "inverse True", "off", "switched False", "inverse True", "off" }, toggled);
        }

        [Fact]
        public void LoggerWritesEachLevelAndNamesTheObjectOfAnException()
        {
            var asset = Asset<BoolVariable>("Flag");
            Explain.Logger.Log("info");
            Explain.Logger.LogWarning("careful", asset);
            // LogDebug's message never appears in the logs. LogException writes an error line
            // naming the asset and its full type, and also logs the exception itself.
            Explain.Logger.LogDebug("stripped");
            Explain.Logger.LogException(new InvalidOperationException("boom"), (object)asset);
            var heard = 0;
            // A plain Invoke on this UnityEvent calls no listeners, so heard stays 0, and it
            // reports an error that points to DoInvoke.
            var e = new UnityEvent();
            e.AddListener(() => heard++);
            e.Invoke();

            Assert.Equal(0, heard);
            Assert.Equal(new[] { (LogType.Log, "info"), (LogType.Warning, "careful") }, EngineHost.Logs.GetRange(0, 2));
            Assert.DoesNotContain(EngineHost.Logs, l => l.message == "stripped");
            Assert.Contains($"[{asset} ({typeof(BoolVariable).FullName})] An exception occurred!", EngineHost.Errors);
            Assert.Contains(EngineHost.Logs, l => l.type == LogType.Exception && l.message.Contains("boom"));
            Assert.Contains("Use UnityEvent.DoInvoke(target)", EngineHost.Errors);
        }
    }
}
