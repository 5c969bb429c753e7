// Stand-in for the Unity engine (not Unity itself): cameras, lights, renderers, meshes, materials,
// textures, sprites, canvases and particle systems as plain data. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [Serializable]
    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public enum LightShadows { None, Hard, Soft }

    public class Camera : Behaviour
    {
        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");
        public float fieldOfView { get; set; } = 60f;
        public float focalLength { get; set; } = 50f;

        /// <summary>A perspective ray from the camera through a screen point (pixels, origin bottom left).</summary>
        public Ray ScreenPointToRay(Vector3 pos)
        {
            float tan = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float aspect = (float)Screen.width / Screen.height;
            float nx = (pos.x / Screen.width * 2f - 1f) * tan * aspect;
            float ny = (pos.y / Screen.height * 2f - 1f) * tan;
            // The ray starts at the camera's own position in this stub, while Unity starts it on
            // the camera's near clip plane.
            return new Ray(transform.position, transform.TransformDirection(new Vector3(nx, ny, 1f)));
        }

    }

    public class Light : Behaviour
    {
        public LightShadows shadows { get; set; }
        public float intensity { get; set; } = 1f;
    }

    public class LensFlare : Behaviour { }

    public class Shader : Object
    {
        /// <summary>
        /// A shader is made for any name in this stub, where Unity's Shader.Find returns null for a
        /// shader it cannot find.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    /// <summary>A material's shader properties, by name.</summary>
    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        /// <summary>
        /// The shader argument is ignored and nothing is stored, so a new material here starts with
        /// no properties, unlike Unity, where a material keeps its shader and that shader's default
        /// property values.
        /// </summary>
        public Material(Shader shader) { }
        public Material(Material source)
        {
            foreach (var p in source.properties) properties[p.Key] = p.Value;
            name = source.name;
        }

        public Texture mainTexture { get => Get<Texture>("_MainTex"); set => properties["_MainTex"] = value; }

        T Get<T>(string name) => properties.TryGetValue(name, out var v) && v is T t ? t : default;

        public void SetFloat(string name, float value) => properties[name] = value;
        public float GetFloat(string name) => Get<float>(name);
        public void SetColor(string name, Color value) => properties[name] = value;
        public Color GetColor(string name) => Get<Color>(name);
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        /// <summary>
        /// Width and height are ignored in this stub and the texture keeps no size, unlike Unity's
        /// Texture2D, which has those dimensions.
        /// </summary>
        public Texture2D(int width, int height) { }
    }

    public class Sprite : Object
    {
        /// <summary>
        /// All arguments are ignored and an empty sprite is returned, whereas Unity builds the
        /// sprite from the given texture region and pivot.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite();
    }

    public class Mesh : Object
    {
        List<Vector2>[] uvs = Enumerable.Range(0, 8).Select(_ => new List<Vector2>()).ToArray();
        List<int[]> submeshes = new List<int[]> { new int[0] };

        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector3[] normals { get; set; } = new Vector3[0];
        public int vertexCount => vertices.Length;

        public int[] triangles
        {
            get => submeshes.SelectMany(s => s).ToArray();
            set => submeshes = new List<int[]> { value };
        }

        public int subMeshCount
        {
            get => submeshes.Count;
            set { while (submeshes.Count < value) submeshes.Add(new int[0]); if (submeshes.Count > value) submeshes.RemoveRange(value, submeshes.Count - value); }
        }

        public Vector2[] uv4 { get => uvs[3].ToArray(); set => uvs[3] = value.ToList(); }

        public void SetUVs(int channel, List<Vector2> list) => uvs[channel] = list.ToList();
        /// <summary>
        /// The z component of each entry is dropped by the cast to Vector2, unlike Unity, which
        /// keeps three-component UVs.
        /// </summary>
        public void SetUVs(int channel, List<Vector3> list) => uvs[channel] = list.Select(v => (Vector2)v).ToList();
        /// <summary>
        /// Indices are not checked against the vertex count in this stub, whereas Unity reports
        /// triangle indices that point past the vertices and does not set them.
        /// </summary>
        public void SetTriangles(int[] tris, int submesh) => submeshes[submesh] = tris;
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
    }

    public class Renderer : Component
    {
        Material[] sharedMats = new Material[0];
        bool instanced;

        public Material[] sharedMaterials { get => sharedMats.ToArray(); set => sharedMats = value?.ToArray() ?? new Material[0]; }

        /// <summary>Like Unity, reading materials gives this renderer its own copies the first time.</summary>
        public Material[] materials
        {
            get
            {
                if (!instanced)
                {
                    sharedMats = sharedMats.Select(m => m == null ? null : new Material(m) { name = m.name + " (Instance)" }).ToArray();
                    instanced = true;
                }
                return sharedMats.ToArray();
            }
            set { sharedMats = value?.ToArray() ?? new Material[0]; instanced = true; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }
    }

    public class ParticleSystem : Component { }
}

namespace UnityEngine.Rendering
{
    public enum CompareFunction { Disabled, Never, Less, Equal, LessEqual, Greater, NotEqual, GreaterEqual, Always }
}
