// Stand-in for the post-processing package (not the package itself): profiles hold effect settings
// whose parameters can be overridden. Nothing is rendered.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Rendering.PostProcessing
{
    public enum KernelSize { Small, Medium, Large, VeryLarge }

    [Serializable]
    public class ParameterOverride<T>
    {
        /// <summary>
        /// Only the value is held in this stub, while the package's parameter also carries an
        /// override state flag that decides whether the value is applied.
        /// </summary>
        public T value;
    }

    [Serializable] public sealed class FloatParameter : ParameterOverride<float> { }
    [Serializable] public sealed class KernelSizeParameter : ParameterOverride<KernelSize> { }

    public class PostProcessEffectSettings : ScriptableObject { }

    public sealed class ColorGrading : PostProcessEffectSettings
    {
        public FloatParameter postExposure = new FloatParameter();
        public FloatParameter brightness = new FloatParameter();
        public FloatParameter saturation = new FloatParameter();
        public FloatParameter contrast = new FloatParameter();
    }

    public sealed class DepthOfField : PostProcessEffectSettings
    {
        public FloatParameter focalLength = new FloatParameter();
        public KernelSizeParameter kernelSize = new KernelSizeParameter();
    }

    public sealed class PostProcessProfile : ScriptableObject
    {
        public List<PostProcessEffectSettings> settings = new List<PostProcessEffectSettings>();

        public T AddSettings<T>() where T : PostProcessEffectSettings
        {
            var effect = CreateInstance<T>();
            settings.Add(effect);
            return effect;
        }

        public bool TryGetSettings<T>(out T outSetting) where T : PostProcessEffectSettings
        {
            outSetting = settings.OfType<T>().FirstOrDefault();
            return outSetting != null;
        }
    }

    public sealed class PostProcessVolume : MonoBehaviour
    {
        PostProcessProfile instance;
        PostProcessProfile shared;

        public PostProcessProfile sharedProfile { get => shared; set { shared = value; instance = null; } }

        /// <summary>Reading it gives this volume its own copy of the shared profile, as Unity does.</summary>
        public PostProcessProfile profile
        {
            get
            {
                if (instance == null && shared != null)
                {
                    instance = Instantiate(shared);
                    instance.settings = shared.settings.Select(Instantiate).ToList();
                }
                return instance;
            }
            set => instance = value;
        }
    }
}
