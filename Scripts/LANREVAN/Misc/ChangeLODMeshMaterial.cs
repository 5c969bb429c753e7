/*
 * Puts one material, either the serialized changeMaterial or a passed one, into the slot at
 * materialIndex on every listed LOD renderer.
 */
namespace LANREVAN.Misc
{
    using System.Collections.Generic;

    using LANREVAN.ModularSetup;
    using UnityEngine;

    public class ChangeLODMeshMaterial : MonoBehaviourBase
    {
        [Header("Change LOD Mesh Material", order = 1)]
        [HeaderInfo("Method ChangeMaterial: changes the materials in the LODs to the changeMaterial variable value", order = 2)]
        [HeaderInfo("Method ChangeMaterial(Material): changes the materials in the LODs to the inserted material value", order = 3)]
        [Space(order = 4)]
        [Tooltip("The meshrenderes to change the material on")] [SerializeField] List<MeshRenderer> LODMeshrenders = new List<MeshRenderer>();
        [Tooltip("The index for the material that has to be changed")][SerializeField] IntReference materialIndex;
        [Tooltip("The material to change to in the LOD meshrenderes")] [SerializeField] Material changeMaterial;

        public void ChangeMaterial()
        {
            ChangeMaterial(changeMaterial);
        }
        public void ChangeMaterial(Material target)
        {
            DebugMessage.Log(debug, this, "Change Material to " + target);
            foreach (var meshRenderer in LODMeshrenders)
            {
                // Renderer.materials hands back an array copy, so the slot is replaced in that
                // copy and the whole array is assigned back; editing the copy alone would leave
                // the renderer unchanged. An index past a renderer's slot count throws and stops
                // the loop.
                Material[] materials = meshRenderer.materials;
                materials[materialIndex.value] = target;
                meshRenderer.materials = materials;
            }
        }
    }
}
