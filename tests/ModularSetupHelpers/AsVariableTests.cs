/*
 * Checks the components that move values between scene components and variable assets. Getters
 * read transform, camera, renderer and post-process values into variables, and setters push
 * variable values into a target component. The last test shows targets being found, kept or
 * reported missing. Var comes from BridgeTests through the static import. Volume builds a
 * post-process volume whose profile carries color grading with the given post exposure, plus depth
 * of field.
 */
using LANREVAN.ModularSetup;
using LANREVAN.UI.Extensions;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.Video;
using Xunit;
using static Tests.ModularSetupHelpers.BridgeTests;

namespace Tests.ModularSetupHelpers
{
    public class AsVariableTests : Scene
    {
        static PostProcessVolume Volume(GameObject go, float exposure)
        {
            var profile = ScriptableObject.CreateInstance<PostProcessProfile>();
            profile.AddSettings<ColorGrading>().postExposure.value = exposure;
            profile.AddSettings<DepthOfField>();
            var volume = go.AddComponent<PostProcessVolume>();
            volume.sharedProfile = profile;
            return volume;
        }

        [Fact]
        public void ComponentValuesGoIntoVariablesAndBack()
        {
            // The child sits at local (1, 2, 3) under a parent at (10, 0, 0), so its world
            // position is (11, 2, 3) and its local x is 1.
            var parent = new GameObject("parent");
            parent.transform.position = new Vector3(10, 0, 0);
            var go = new GameObject("object");
            go.transform.parent = parent.transform;
            go.transform.localPosition = new Vector3(1, 2, 3);
            go.AddComponent<Camera>().fieldOfView = 50f;
            var texture = new Texture2D(4, 4);
            // The texture is on the second of two materials only, so GetTexture must honour
            // materialIndex 1 to find it.
            go.AddComponent<MeshRenderer>().sharedMaterials = new[] { new Material((Shader)null), new Material((Shader)null) { mainTexture = texture } };
            Volume(go, 0.5f);
            var getTransform = Add<GetTransformAsVariable>(go);
            var setTransform = Add<SetTransformAsVariable>(go);
            var renderer = Add<GetRendererAsVariable>(go);
            Get<IntReference>(renderer, "materialIndex").value = 1;
            var world = Asset<Vector3Variable>();
            var localX = Asset<FloatVariable>();
            var fov = Asset<FloatVariable>();
            var brightness = Asset<FloatVariable>();
            var found = Asset<TextureVariable>();

            getTransform.GetGlobalPosition(world);
            getTransform.GetLocalXPosition(localX);
            Add<GetCameraValuesAsVariable>(go).GetFOVValue(fov);
            renderer.GetTexture(found);
            // Brightness is read from the profile's post exposure, 0.5 here.
            Add<GetPostProcessVolumeValueAsVariable>(go).GetBrightness(brightness);
            // Setting global y to 7 gives a world position of (11, 7, 3) and leaves x and z
            // unchanged.
            setTransform.SetGlobalYPosition(Var<FloatVariable, float>(7f));
            setTransform.SetLocalScale(Var<Vector3Variable, Vector3>(new Vector3(2, 2, 2)));

            Assert.Equal(new Vector3(11, 2, 3), world.value);
            Assert.Equal(1f, localX.value);
            Assert.Equal(50f, fov.value);
            Assert.Same(texture, found.value);
            Assert.Equal(0.5f, brightness.value);
            Assert.Equal(new Vector3(11, 7, 3), go.transform.position);
            Assert.Equal(new Vector3(2, 2, 2), go.transform.localScale);
        }

        [Fact]
        public void InspectorTargetsTakeTheVariables()
        {
            var go = new GameObject("object");
            var camera = go.AddComponent<Camera>();
            var light = go.AddComponent<Light>();
            var player = go.AddComponent<VideoPlayer>();
            var volume = Volume(go, 0f);
            var clip = new VideoClip("intro", 3);

            // Each setter gets its target in the configure callback before the call, and the
            // asserts read the change straight from the component.
            Add<SetCameraValuesAsVariable>(go, c => c.target = camera).SetFOVValue(Var<FloatVariable, float>(80f));
            Add<SetLightAsVariable>(go, c => c.target = light).SetIntensityValue(Var<FloatVariable, float>(3f));
            Add<SetLightShadows>(go, c => c.target = light).SetShadowsHard();
            Add<SetVideoPlayerClipAsVariable>(go, c => c.target = player).SetClip(Var<VideoClipVariable, VideoClip>(clip));
            var post = Add<SetPostProcessVolumeValueAsVariable>(go, c => c.target = volume);
            // SetBrightness writes both post exposure and color grading brightness, to the values
            // asserted below. SetDepthOfFieldMaxBlurSize sets the kernel size.
            post.SetBrightness(Var<FloatVariable, float>(-0.5f));
            post.SetDepthOfFieldMaxBlurSize(KernelSize.Large);

            Assert.Equal(80f, camera.fieldOfView);
            Assert.Equal(3f, light.intensity);
            Assert.Equal(LightShadows.Hard, light.shadows);
            Assert.Same(clip, player.clip);
            volume.profile.TryGetSettings(out ColorGrading grading);
            Assert.Equal(-0.5f, grading.postExposure.value);
            Assert.Equal(-16.5f, grading.brightness.value);
            volume.profile.TryGetSettings(out DepthOfField depth);
            Assert.Equal(KernelSize.Large, depth.kernelSize.value);
        }

        [Fact]
        public void TargetsAreFoundKeptOrReportedMissing()
        {
            var go = new GameObject("object");
            var own = go.AddComponent<Camera>();
            var other = new GameObject("other").AddComponent<Camera>();
            var volume = go.AddComponent<PostProcessVolume>();
            volume.profile = ScriptableObject.CreateInstance<PostProcessProfile>();
            var brightness = Var<FloatVariable, float>(9f);

            // The getter keeps a camera preassigned from another object. The transform setter
            // instead ends up with its own object's transform in place of the preassigned one.
            var getter = Add<GetCameraValuesAsVariable>(go, c => Set(c, "target", other));
            var setter = Add<SetTransformAsVariable>(go, c => Set(c, "target", other.transform));
            // The object has no light, so this call logs Target not assigned.
            Add<SetLightAsVariable>(go);
            // This profile holds no color grading, so GetBrightness leaves the variable at 9.
            Add<GetPostProcessVolumeValueAsVariable>(go).GetBrightness(brightness);

            Assert.Same(other, Get<Camera>(getter, "target"));
            Assert.Same(go.transform, Get<Transform>(setter, "target"));
            Assert.True(Logged("Target not assigned"));
            Assert.Equal(9f, brightness.value);
        }
    }
}
