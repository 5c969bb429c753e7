/*
 * Reads the main texture of one material on the target Renderer, chosen by materialIndex, into
 * either a passed TextureVariable or the configured resultTexture.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    public class GetRendererAsVariable : GetComponentAsVariable<Renderer>
    {
        [Header("Get Texture As Variable")]
        [SerializeField] private IntReference materialIndex;
        [SerializeField] private TextureReference resultTexture;

        public void GetTexture(TextureVariable targetVariable)
        {
            targetVariable.value = GetTexture(materialIndex.value);
        }

        public void GetTexture()
        {
            resultTexture.value = GetTexture(materialIndex.value);
        }

        private Texture GetTexture(int index)
        {
            // Renderer.materials instantiates the renderer's materials, and an index outside that
            // array throws.
            return target.materials[index].mainTexture;
        }
    }
}
