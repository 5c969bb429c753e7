/*
 * Scales a stored base emission color by a float and writes the result to the _EmissionColor
 * property of one material slot on every listed MeshRenderer. The base color comes either from the
 * first renderer's slot at Awake or from the setters. materialID picks the slot both for that read
 * and for every write. Renderers can be added or removed at runtime, and duplicates are refused.
 */
namespace LANREVAN.Misc
{
    using System.Collections.Generic;

    using LANREVAN.ModularSetup;
    using UnityEngine;

    public class AdjustMaterialsEmission : MonoBehaviourBase
    {
        [Header("Adjust Materials Emission")]
        [Tooltip("Get the default emission color on awake?")] [SerializeField] BoolReference getDefaultEmissionColorOnAwake;
        [Tooltip("The meshrenderes that have to be changed")][SerializeField]  List<MeshRenderer> meshRenderers = new List<MeshRenderer>();
        [Tooltip("The material ID for the material that has to be changed")][SerializeField] int materialID = 0;
        [Tooltip("The default emission color used for calculating the intensified emission color value")][SerializeField] Color defaultEmissionColor;

        void Awake()
        {
            if (getDefaultEmissionColorOnAwake.value)
            {
                try
                {
                    DebugMessage.Log(debug, this, "Get default emission color");
                    // Only renderer 0 is read, and its color serves as the base for all renderers.
                    // The bare catch covers any failure, such as an empty list or a materialID
                    // past the slot count, and leaves the serialized color in place.
                    defaultEmissionColor = meshRenderers[0].materials[materialID].GetColor("_EmissionColor");
                }
                catch
                {
                    DebugMessage.LogWarning(debug, this, "Cant get default emission color, no meshrenderes assigned");
                }
            }
        }
        public void AddMeshRenderer(MeshRenderer value)
        {
            // Refusing duplicates means each renderer is written once per SetEmission call.
            if (!meshRenderers.Contains(value))
            {
                DebugMessage.Log(debug, this, "Add meshrenderer " + value);
                meshRenderers.Add(value);
            }
            else
            {
                DebugMessage.LogWarning(debug, this, "Trying to add meshrenderer " + value + ". But it is allready in the list");
            }
        }
        public void RemoveMeshRenderer(MeshRenderer value)
        {
            if (meshRenderers.Contains(value))
            {
                DebugMessage.Log(debug, this, "Remove meshrender " + value + " from the meshrenderers list");
                meshRenderers.Remove(value);
            }
            else
            {
                DebugMessage.LogWarning(debug, this, "Cant remove meshrenderer " + value + ". It is not in the list");
            }
        }
        public void SetDefaultEmissionColorValue(ColorVariable variable)
        {
            SetDefaultEmissionColorValue(variable.value);
        }
        public void SetDefaultEmissionColorValue(Color value)
        {
            DebugMessage.Log(debug, this, "Set Base emission color to " + value);
            defaultEmissionColor = value;
        }
        public void SetMaterialIDValue(IntVariable variable)
        {
            SetMaterialIDValue(variable.value);
        }
        public void SetMaterialIDValue(int value)
        {
            DebugMessage.Log(debug, this, "Set material ID to " + value);
            materialID = value;
        }
        public void SetEmission(FloatVariable variable)
        {
            SetEmission(variable.value);
        }
        public void SetEmission(float value)
        {
            DebugMessage.Log(debug, this, "Set emission value to " + value);
            foreach (var meshRenderer in meshRenderers)
            {
                // Color times float scales all four channels: a base of (1, 0.5, 0, 1) at 2 gives
                // (2, 1, 0, 2), and 0 gives black. There is no catch here, so a slot index that a
                // renderer lacks throws and the remaining renderers are skipped.
                meshRenderer.materials[materialID].SetColor("_EmissionColor", defaultEmissionColor * value);
            }
            if (meshRenderers.Count == 0)
            {
                DebugMessage.LogWarning(debug, this, "No meshrenderers to set emission for");
            }
        }
    }
}
