/*
 * Outlines an object by appending two instanced materials, a mask and a fill, to each listed
 * renderer and setting their color, width and depth tests by mode. StartOutlining runs from Awake
 * when startOnAwake is set; OnDisable calls StopOutlining, which takes the pair off again. Smooth
 * normals, averaged over vertices at the same position, are baked from OnValidate or the Bake menu
 * into serialized lists. They are written into each mesh's uv4 when outlining starts. A static set
 * shared by all instances makes that mesh change, together with an extra submesh holding every
 * triangle, happen once per mesh per session.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using LANREVAN.ModularSetup;

[DisallowMultipleComponent]
public class Outline : MonoBehaviourBase
{
    /// <summary>
    /// Each mode sets the depth tests of the mask and fill materials in UpdateMaterialProperties;
    /// SilhouetteOnly also sets the fill width to zero.
    /// </summary>
    public enum Mode
    {
        OutlineAll,
        OutlineVisible,
        OutlineHidden,
        OutlineAndSilhouette,
        SilhouetteOnly
    }

    [SerializeField] private List<Renderer> renderers = new();
    [SerializeField][ReadOnly] private List<MeshFilter> meshFilters = new();

    [Header("Outline")]
    [SerializeField] private BoolReference startOnAwake;
    /// <summary>
    /// Set by StartOutlining and cleared by StopOutlining. StopOutlining does nothing while this is
    /// false, so a second stop, or a stop before any start, has no effect.
    /// </summary>
    [SerializeField][ReadOnly] private bool outlining;
    [SerializeField] private Mode outlineMode;
    [SerializeField] private ColorReference outlineColor;
    [SerializeField] private FloatReference outlineWidth;

    [Space][SubHeader("Outline calculations and components")]
    [SerializeField] private BoolReference setRenderersAutomatically;

    /// <summary>
    /// Templates that StartOutlining copies. Only the copies are attached to renderers and edited,
    /// so the templates keep their own settings.
    /// </summary>
    [Space]
    [SerializeField][ReadOnly] private Material defaultOutlineFillMaterial;
    [SerializeField][ReadOnly] private Material defaultOutlineMaskMaterial;

    [Space]
    [SerializeField][ReadOnly] private Material outlineMaskMaterial;
    [SerializeField][ReadOnly] private Material outlineFillMaterial;

    /// <summary>
    /// Parallel lists serialized as a mesh-to-normals map: the smooth normals for bakeKeys[i] are
    /// bakeValues[i].data.
    /// </summary>
    [SerializeField][ReadOnly] private List<Mesh> bakeKeys = new();
    [SerializeField][ReadOnly] private List<ListVector3> bakeValues = new();

    /// <summary>
    /// Wraps each normals list so that the list of lists can be serialized.
    /// </summary>
    [System.Serializable]
    private class ListVector3
    {
        public List<Vector3> data;
    }


    /// <summary>
    /// Meshes already given smoothed UVs and a combined submesh this session. The set is shared by
    /// every Outline, so a mesh used by several objects is changed once; without it, each
    /// StartOutlining would append one more submesh.
    /// </summary>
    private static HashSet<Mesh> registeredMeshes;

    /// <summary>
    /// Empties the set when play starts, before the first scene's Awake calls, so meshes
    /// registered in an earlier session are processed again.
    /// </summary>
    [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.SubsystemRegistration)]
    static void OnRuntimeInitialize()
    {
        if (registeredMeshes == null)
        {
            registeredMeshes = new HashSet<Mesh>();
        }
        registeredMeshes.Clear();
    }

    /// <summary>
    /// Each setter reapplies all material values at once. Before outlining starts, that call
    /// returns early and StartOutlining applies the stored values later.
    /// </summary>
    public Mode OutlineMode
    {
        get => outlineMode;
        set
        {
            outlineMode = value;
            UpdateMaterialProperties();
        }
    }

    public Color OutlineColor
    {
        get => outlineColor.value;
        set
        {
            outlineColor.value = value;
            UpdateMaterialProperties();
        }
    }

    public float OutlineWidth
    {
        get => outlineWidth.value;
        set
        {
            outlineWidth.value = value;
            UpdateMaterialProperties();
        }
    }

    #region Functions



    /// <summary>
    /// Every call makes new material instances and appends them to each renderer. It then prepares
    /// the meshes and only afterwards sets the material values, which need the instances to exist.
    /// </summary>
    public void StartOutlining()
    {
        outlineMaskMaterial = Instantiate(defaultOutlineMaskMaterial);
        outlineFillMaterial = Instantiate(defaultOutlineFillMaterial);

        outlineMaskMaterial.name = "OutlineMask (Instance)";
        outlineFillMaterial.name = "OutlineFill (Instance)";

        foreach (Renderer renderer in renderers)
        {
            List<Material> materialsList = renderer.sharedMaterials.ToList();
            materialsList.Add(outlineMaskMaterial);
            // The two outline materials go after all existing ones. Since they make the materials
            // outnumber the submeshes, they render on the last submesh, which CombineSubmeshes
            // fills with every triangle.
            materialsList.Add(outlineFillMaterial);
            renderer.materials = materialsList.ToArray();
        }

        LoadSmoothNormals();
        UpdateMaterialProperties();
        outlining = true;
    }

    public void StopOutlining()
    {
        if (outlining)
        {
            DebugMessage.Log(debug, this, "Stop Outline");
            foreach (Renderer renderer in renderers)
            {
                List<Material> materialsList = renderer.sharedMaterials.ToList();
                // Remove matches these exact instances, so only the pair this component added is
                // taken out and the other materials keep their order.
                materialsList.Remove(outlineMaskMaterial);
                materialsList.Remove(outlineFillMaterial);
                renderer.materials = materialsList.ToArray();
            }
            outlining = false;
        }
    }

    #endregion

    #region Unity

    void Awake()
    {
        if (startOnAwake.value)
        {
            DebugMessage.Log(debug, this, "Start On Awake");
            StartOutlining();
        }
    }

    void OnValidate()
    {
        DebugMessage.Log(debug, this, "On Validate");

        // Automatic mode collects every child renderer and filter. Otherwise the assigned
        // renderers are kept and each one's MeshFilter is looked up, adding null where a renderer
        // has none.
        if (setRenderersAutomatically.value)
        {
            this.renderers = new List<Renderer>(GetComponentsInChildren<Renderer>());
            meshFilters = new(GetComponentsInChildren<MeshFilter>());
        }
        else
        {
            meshFilters = new();
            foreach (Renderer renderer in renderers)
            {
                meshFilters.Add(renderer.GetComponent<MeshFilter>());
            }
        }

        // Stored results are dropped when the two lists differ in length or do not match the
        // renderer count, for example after a renderer was added. The empty lists then trigger a
        // new bake.
        if (bakeKeys.Count != bakeValues.Count || bakeKeys.Count != renderers.Count)
        {
            bakeKeys.Clear();
            bakeValues.Clear();
        }

        if (bakeKeys.Count == 0)
        {
            Bake();
        }
    }

    void OnDisable()
    {
        StopOutlining();
    }

    void OnDestroy()
    {
        DebugMessage.Log(debug, this, "On Destroy");

        Destroy(outlineMaskMaterial);
        Destroy(outlineFillMaterial);
    }

    #endregion

    #region Private Functions

    /// <summary>
    /// Computes and stores the smooth normals of each mesh.
    /// </summary>
    [ContextMenu("Bake")]
    void Bake()
    {
        DebugMessage.Log(debug, this, "Bake");

        // Clear baked keys and values
        bakeKeys.Clear();
        bakeValues.Clear();

        // This local set only prevents duplicate keys within this bake.
        HashSet<Mesh> bakedMeshes = new();

        foreach (Renderer renderer in renderers)
        {
            MeshFilter meshFilter = renderer.GetComponent<MeshFilter>();

            // A skinned mesh renderer has no MeshFilter; LoadSmoothNormals handles it. Add returns
            // false for a mesh already seen, so a shared mesh is baked once.
            if (meshFilter != null && bakedMeshes.Add(meshFilter.sharedMesh))
            {
                List<Vector3> smoothNormals = SmoothNormals(meshFilter.sharedMesh);
                bakeKeys.Add(meshFilter.sharedMesh);
                bakeValues.Add(new ListVector3() { data = smoothNormals });
            }
        }
    }

    /// <summary>
    /// Sets the baked smooth normals.
    /// </summary>
    void LoadSmoothNormals()
    {
        DebugMessage.Log(debug, this, "Load Smooth Normals");

        try
        {
            foreach (MeshFilter meshFilter in GetComponentsInChildren<MeshFilter>())
            {
                // A mesh missing from bakeKeys (a child outside renderers) is skipped and left
                // unregistered, so an Outline that baked it still loads it.
                if (bakeKeys.Contains(meshFilter.sharedMesh) && registeredMeshes.Add(meshFilter.sharedMesh))
                {
                    int index = bakeKeys.IndexOf(meshFilter.sharedMesh);
                    List<Vector3> smoothNormals = bakeValues[index].data;
                    // Channel 3 is uv4. The normals fill it with one entry per vertex, as baked
                    // from this same mesh.
                    meshFilter.sharedMesh.SetUVs(3, smoothNormals);

                    // A failed combine is logged for this mesh only. The mesh stays registered, so
                    // it is not retried this session.
                    try
                    {
                        Renderer renderer = meshFilter.GetComponent<Renderer>();
                        CombineSubmeshes(meshFilter.sharedMesh, renderer.sharedMaterials);
                    }
                    catch
                    {
                        DebugMessage.LogError(true, this, "Error in combining submeshed in renderer index " + meshFilter);
                    }
                }
            }
        }
        catch (System.Exception e)
        {
            // Any other failure ends the filter loop, but the skinned renderer pass below still
            // runs.
            DebugMessage.LogError(debug, this, "DIKKE ERROR, but is it broken? i think not. " + e);
        }

        // Second pass, for skinned renderers, which have no MeshFilter. The cast throws for any
        // other renderer type, and the empty catch moves on to the next one.
        foreach (Renderer renderer in renderers)
        {
            try
            {
                SkinnedMeshRenderer smr = (SkinnedMeshRenderer)renderer;
                if (!registeredMeshes.Add(smr.sharedMesh))
                {
                    continue;
                }
                // Skinned meshes get one zero vector per vertex in uv4 instead of baked normals,
                // then the same submesh combine.
                smr.sharedMesh.uv4 = new Vector2[smr.sharedMesh.vertexCount];
                CombineSubmeshes(smr.sharedMesh, smr.sharedMaterials);
            }
            catch
            {
                // Ignore
            }
        }
    }

    /// <summary>
    /// Returns list of smooth normals.
    /// </summary>
    List<Vector3> SmoothNormals(Mesh mesh)
    {
        DebugMessage.Log(debug, this, "Smooth Normals");

        // Group vertices by location
        var groups = mesh.vertices.Select((vertex, index) => new KeyValuePair<Vector3, int>(vertex, index)).GroupBy(pair => pair.Key);

        // Copy normals to a new list
        var smoothNormals = new List<Vector3>(mesh.normals);

        // Average normals for grouped vertices
        foreach (var group in groups)
        {
            // Skip single vertices
            if (group.Count() == 1)
            {
                // A vertex alone at its position keeps its own normal.
                continue;
            }

            // Calculate the average normal
            var smoothNormal = Vector3.zero;

            // Grouping uses exact Vector3 equality, so only identical positions merge. Normals
            // (1,0,0) and (0,1,0) at one position sum to (1,1,0), which becomes about
            // (0.707,0.707,0) for both vertices.
            foreach (var pair in group)
            {
                smoothNormal += smoothNormals[pair.Value];
            }

            // Normals that cancel, such as (1,0,0) and (-1,0,0), sum to zero, and Normalize leaves
            // that as the zero vector.
            smoothNormal.Normalize();

            // Assign smooth normal to each vertex
            foreach (var pair in group)
            {
                smoothNormals[pair.Value] = smoothNormal;
            }
        }

        return smoothNormals;
    }

    /// <summary>
    /// Fixes submeshes.
    /// This is necessary because only the first triangles of a submesh are being outlined.
    /// </summary>
    void CombineSubmeshes(Mesh mesh, Material[] materials)
    {
        DebugMessage.Log(debug, this, "Combine Submeshes");

        // With one submesh, the appended materials already cover every triangle.
        if (mesh.subMeshCount == 1)
        {
            return;
        }

        // LoadSmoothNormals calls this after the outline materials are attached. A mesh with two
        // submeshes and two materials of its own is therefore checked against four materials and
        // passes.
        if (mesh.subMeshCount > materials.Length)
        {
            return;
        }

        mesh.subMeshCount++;
        // mesh.triangles returns the triangles of all the original submeshes, because the new
        // submesh is still empty. With two submeshes, the count becomes 3 and submesh 2 holds
        // every triangle.
        mesh.SetTriangles(mesh.triangles, mesh.subMeshCount - 1);
    }

    /// <summary>
    /// Uses the instanced materials; before StartOutlining has created them it does nothing, and
    /// StartOutlining applies the values. The property setters call it as well.
    /// </summary>
    void UpdateMaterialProperties()
    {
        DebugMessage.Log(debug, this, "Update Material Poperties");

        if (outlineFillMaterial == null)
        {
            return;
        }

        // Apply properties according to mode
        outlineFillMaterial.SetColor("_OutlineColor", outlineColor.value);

        // Always ignores depth, LessEqual passes only unoccluded pixels, and Greater passes only
        // occluded ones. OutlineHidden, for instance, fills only where other geometry lies in
        // front.
        switch (outlineMode)
        {
            case Mode.OutlineAll:
                outlineMaskMaterial.SetFloat("_ZTest", (float)UnityEngine.Rendering.CompareFunction.Always);
                outlineFillMaterial.SetFloat("_ZTest", (float)UnityEngine.Rendering.CompareFunction.Always);
                outlineFillMaterial.SetFloat("_OutlineWidth", outlineWidth.value);
                break;

            case Mode.OutlineVisible:
                outlineMaskMaterial.SetFloat("_ZTest", (float)UnityEngine.Rendering.CompareFunction.Always);
                outlineFillMaterial.SetFloat("_ZTest", (float)UnityEngine.Rendering.CompareFunction.LessEqual);
                outlineFillMaterial.SetFloat("_OutlineWidth", outlineWidth.value);
                break;

            case Mode.OutlineHidden:
                outlineMaskMaterial.SetFloat("_ZTest", (float)UnityEngine.Rendering.CompareFunction.Always);
                outlineFillMaterial.SetFloat("_ZTest", (float)UnityEngine.Rendering.CompareFunction.Greater);
                outlineFillMaterial.SetFloat("_OutlineWidth", outlineWidth.value);
                break;

            case Mode.OutlineAndSilhouette:
                outlineMaskMaterial.SetFloat("_ZTest", (float)UnityEngine.Rendering.CompareFunction.LessEqual);
                outlineFillMaterial.SetFloat("_ZTest", (float)UnityEngine.Rendering.CompareFunction.Always);
                outlineFillMaterial.SetFloat("_OutlineWidth", outlineWidth.value);
                break;

            case Mode.SilhouetteOnly:
                outlineMaskMaterial.SetFloat("_ZTest", (float)UnityEngine.Rendering.CompareFunction.LessEqual);
                outlineFillMaterial.SetFloat("_ZTest", (float)UnityEngine.Rendering.CompareFunction.Greater);
                outlineFillMaterial.SetFloat("_OutlineWidth", 0);
                break;
        }
    }

    #endregion
}
