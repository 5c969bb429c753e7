/*
 * Checks that variable assets holding scene objects act on them. Covered are game objects,
 * transforms, animators, cameras, lights, canvases, toggles, audio mixer groups and audio sources,
 * plus a base component that hands over and destroys its object. Var writes the value field
 * directly instead of calling SetValue, and Clip makes a clip lasting the given seconds. The other
 * helper tests share both helpers through a static import.
 */
using LANREVAN.ModularSetup;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;

namespace Tests.ModularSetupHelpers
{
    public class BridgeTests : Scene
    {
        internal static TVar Var<TVar, T>(T value) where TVar : Variable<T, TVar>
        {
            var v = Asset<TVar>();
            v.value = value;
            return v;
        }

        /// <summary>
        /// At 1000 samples per second on one channel, seconds * 1000 samples last that many
        /// seconds; 0.2 s is 200 samples.
        /// </summary>
        internal static AudioClip Clip(string name, float seconds) => AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false);

        [Fact]
        public void AssetsDriveTheSceneObjectsTheyHold()
        {
            var root = new GameObject("root");
            var child = new GameObject("child");
            child.transform.parent = root.transform;
            var camera = root.AddComponent<Camera>();
            var light = root.AddComponent<Light>();
            var canvas = root.AddComponent<Canvas>();
            var animator = root.AddComponent<Animator>();
            var toggle = root.AddComponent<Toggle>();
            var changed = 0;
            // Counts toggle changes, so the test can check that SetToggle(true) fires exactly one
            // change.
            toggle.onValueChanged.AddListener(_ => changed++);
            var mixer = new AudioMixer("musicVolume");
            var mixerVar = Var<AudioMixerGroupVariable, AudioMixerGroup>(new AudioMixerGroup(mixer));
            Get<StringReference>(mixerVar, "audioMixerName").value = "Music";
            var volume = Var<FloatVariable, float>(-20f);

            Var<GameObjectVariable, GameObject>(child).SetActive(false);
            var transformVar = Var<TransformVariable, Transform>(root.transform);
            // The root starts at the origin, so setting y to 3 gives (0, 3, 0), which is read back
            // through the transform variable.
            transformVar.SetYPosition(Var<FloatVariable, float>(3f));
            var position = Asset<Vector3Variable>();
            position.SetValueToTransformPosition(transformVar);
            var layer = Asset<IntVariable>();
            // Layer 4 reaches the child too, and GetLayer reads it back from the root.
            transformVar.SetLayerRecursively(4);
            transformVar.GetLayer(layer);
            Var<AnimatorVariable, Animator>(animator).SetTrigger(Var<StringVariable, string>("Open"));
            Var<CameraVariable, Camera>(camera).SetFOVValue(Var<FloatVariable, float>(75f));
            Var<LightVariable, Light>(light).SetShadowsSoft();
            Var<CanvasVariable, Canvas>(canvas).SetActive(false);
            Var<ToggleVariable, Toggle>(toggle).SetToggle(true);
            // The mixer volume is set to −20 and the variable zeroed. The value is then read back
            // from the mixer to prove the round trip.
            mixerVar.SetVolume(volume);
            volume.value = 0f;
            mixerVar.GetVolume(volume);

            Assert.False(child.activeSelf);
            Assert.Equal(new Vector3(0, 3, 0), position.value);
            Assert.Equal(4, layer.value);
            Assert.Equal(4, child.layer);
            Assert.True(animator.GetBool("Open"));
            Assert.Equal(75f, camera.fieldOfView);
            Assert.Equal(LightShadows.Soft, light.shadows);
            Assert.False(canvas.enabled);
            Assert.Equal(1, changed);
            Assert.Equal(-20f, volume.value);
        }

        [Fact]
        public void ComponentHandsOverAndDestroysItsObject()
        {
            var component = Add<MonoBehaviourBase>("holder");
            var held = Asset<GameObjectVariable>();

            // Destroy takes effect after the current frame, so the object is still present until
            // Frame runs. After that, Unity's overloaded == reports it as null.
            component.GetGameObject(held);
            component.DestroyGameObject();
            Assert.True(held.value != null);
            EngineHost.Frame();

            Assert.True(held.value == null);
        }

        [Fact]
        public void AudioSourcePlaysClipsOneAfterAnother()
        {
            var source = new GameObject("speaker").AddComponent<AudioSource>();
            var clips = Asset<AudioClipRuntimeSet>();
            clips.Add(Clip("a", 1f));
            clips.Add(Clip("b", 1f));
            var speaker = Var<AudioSourceVariable, AudioSource>(source);

            // The first of the two 1 s clips starts at once. At 0.5 s the second has not started,
            // and by 1.1 s it has.
            speaker.PlayAudioClips(clips);
            Assert.Single(EngineHost.PlayedClips(source));
            EngineHost.RunFor(0.5f);
            Assert.Single(EngineHost.PlayedClips(source));
            EngineHost.RunFor(0.6f);
            Assert.Equal(2, EngineHost.PlayedClips(source).Count);
        }

        [Fact]
        public void BridgesReportOrSkipWhatIsMissing()
        {
            var parent = new GameObject("parent");
            var hidden = new GameObject("hidden");
            hidden.transform.parent = parent.transform;
            hidden.SetActive(false);
            var disabled = new GameObject("muted").AddComponent<AudioSource>();
            disabled.enabled = false;
            var clips = Asset<AudioClipRuntimeSet>();
            clips.Add(Clip("a", 1f));

            // The inactive child is skipped, so only the parent moves to layer 4.
            Var<GameObjectVariable, GameObject>(parent).SetLayerRecursively(4);
            // Empty variables log instead of acting: a missing game object gives cant set layer,
            // and a missing audio source gives No audiosource assigned.
            Asset<GameObjectVariable>().SetLayer(4);
            Asset<LightVariable>().SetShadowsHard();
            Asset<AudioSourceVariable>().PlayOneShot(Clip("a", 1f));
            // A disabled source plays none of the set.
            Var<AudioSourceVariable, AudioSource>(disabled).PlayAudioClips(clips);
            EngineHost.Frame();

            Assert.Equal(4, parent.layer);
            Assert.Equal(0, hidden.layer);
            Assert.Contains(EngineHost.Errors, e => e.Contains("cant set layer"));
            Assert.Contains(EngineHost.Errors, e => e.Contains("No audiosource assigned"));
            Assert.Empty(EngineHost.PlayedClips(disabled));
        }
    }
}
