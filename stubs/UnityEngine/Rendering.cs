// Stand-in for the engine's rendering types. Nothing is drawn: cameras project points with a plain
// perspective or orthographic model, materials keep their properties by name, renderers, lights,
// meshes and text meshes keep their state so that the code runs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Camera conversions chain together: screen points become viewport points through the camera
    /// rect and Screen size, then world points through the camera transform, and rays start at the
    /// near plane. Materials turn integer property ids back into names through Shader's shared id
    /// table. Renderers copy their shared materials once, on the first read of materials.
    /// </summary>
    public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2, MotionVectors = 4 }
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Shadowmap = 3, RGB565 = 4, Default = 7, ARGBFloat = 11, RFloat = 14, RHalf = 15, R8 = 16 }
    public enum LightType { Spot = 0, Directional = 1, Point = 2, Area = 3 }
    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureWrapMode { Repeat, Clamp, Mirror, MirrorOnce }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum TextAlignment { Left, Center, Right }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000, orthographicSize = 5, depth;
        public bool orthographic, allowHDR, allowMSAA;
        public int cullingMask = -1;
        public Color backgroundColor = Color.black;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public DepthTextureMode depthTextureMode;
        public RenderTexture targetTexture;
        public Rect rect = new Rect(0, 0, 1, 1);
        float aspectValue = -1;

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main => allCameras.FirstOrDefault(c => c.CompareTag("MainCamera"));
        /// <summary>
        /// Unity's Camera.current is the camera being rendered and is null outside rendering; this
        /// stub always gives Camera.main.
        /// </summary>
        public static Camera current => main;
        public static Camera[] allCameras => Engine.behaviours.OfType<Camera>().Where(c => c.isActiveAndEnabled).ToArray();
        public static int allCamerasCount => allCameras.Length;

        public int pixelWidth => (int)((targetTexture != null ? targetTexture.width : Screen.width) * rect.width);
        public int pixelHeight => (int)((targetTexture != null ? targetTexture.height : Screen.height) * rect.height);
        public Rect pixelRect => new Rect(rect.x * Screen.width, rect.y * Screen.height, pixelWidth, pixelHeight);
        public float aspect { get => aspectValue > 0 ? aspectValue : (float)pixelWidth / pixelHeight; set => aspectValue = value; }
        public void ResetAspect() => aspectValue = -1;

        /// <summary>
        /// Render and the replacement-shader calls do nothing here, unlike Unity, which renders the
        /// camera's view or changes its shaders.
        /// </summary>
        public void Render() { }
        public void RenderWithShader(Shader shader, string replacementTag) { }
        public void SetReplacementShader(Shader shader, string replacementTag) { }
        public void ResetReplacementShader() { }

        /// <summary>Half the view's height and width at distance 1 (perspective) or in units (orthographic).</summary>
        Vector2 HalfExtent(float depth)
        {
            float h = orthographic ? orthographicSize : MathF.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * depth;
            return new Vector2(h * aspect, h);
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            var half = HalfExtent(local.z);
            if (half.y == 0) return new Vector3(0.5f, 0.5f, local.z);
            if (!orthographic && local.z < 0) half = -half;
            return new Vector3(local.x / half.x * 0.5f + 0.5f, local.y / half.y * 0.5f + 0.5f, local.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            var half = HalfExtent(position.z);
            var local = new Vector3((position.x - 0.5f) * 2 * half.x, (position.y - 0.5f) * 2 * half.y, position.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var v = WorldToViewportPoint(position);
            return new Vector3(v.x * pixelWidth + rect.x * Screen.width, v.y * pixelHeight + rect.y * Screen.height, v.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 p) => new Vector3((p.x - rect.x * Screen.width) / pixelWidth, (p.y - rect.y * Screen.height) / pixelHeight, p.z);
        public Vector3 ViewportToScreenPoint(Vector3 p) => new Vector3(p.x * pixelWidth + rect.x * Screen.width, p.y * pixelHeight + rect.y * Screen.height, p.z);
        public Vector3 ScreenToWorldPoint(Vector3 position) => ViewportToWorldPoint(ScreenToViewportPoint(position));
        public Ray ScreenPointToRay(Vector3 pos) => ViewportPointToRay(ScreenToViewportPoint(pos));

        public Ray ViewportPointToRay(Vector3 pos)
        {
            var near = ViewportToWorldPoint(new Vector3(pos.x, pos.y, nearClipPlane));
            var dir = orthographic ? transform.forward : (near - transform.position).normalized;
            return new Ray(near, dir);
        }

        // The kinds named in the registry of Lua bindings.
        public enum GateFitMode { None, Vertical, Horizontal, Fill, Overscan }
        public enum FieldOfViewAxis { Vertical, Horizontal }
        public enum StereoscopicEye { Left, Right }
        public enum MonoOrStereoscopicEye { Left, Right, Mono }
        public enum SceneViewFilterMode { Off, ShowFiltered }
        public enum RenderRequestMode { None, ObjectId, Depth, VertexNormal, WorldPosition, EntityId, BaseColor, SpecularColor, Metallic, Emission, Normal, Smoothness, Occlusion, DiffuseColor }
        public enum RenderRequestOutputSpace { ScreenSpace = -1, UV0, UV1, UV2, UV3, UV4, UV5, UV6, UV7, UV8 }
        public struct RenderRequest
        {
            public RenderRequestMode mode { get; set; }
            public RenderRequestOutputSpace outSpace { get; set; }
            public RenderTexture result { get; set; }
            public bool isValid => mode != RenderRequestMode.None && result != null;
        }
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
        static readonly List<string> idNames = new List<string>();

        /// <summary>Shaders are absent: Find gives a shader object of that name.</summary>
        public static Shader Find(string name) => new Shader { name = name };

        public static int PropertyToID(string name)
        {
            if (!ids.TryGetValue(name, out var id)) { id = idNames.Count; idNames.Add(name); ids[name] = id; }
            return id;
        }

        internal static string IdToName(int id) => idNames[id];
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        readonly HashSet<string> keywords = new HashSet<string>();
        public Shader shader;
        public int renderQueue = 2000;

        public Material(Shader shader) { this.shader = shader; name = shader?.name ?? ""; }
        public Material(Material source) { CopyPropertiesFromMaterial(source); shader = source.shader; name = source.name; }

        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public string[] shaderKeywords { get => keywords.ToArray(); set { keywords.Clear(); keywords.UnionWith(value); } }

        T Get<T>(string n) => props.TryGetValue(n, out var v) && v is T t ? t : default;
        /// <summary>
        /// HasProperty is true only for names already set on this material, unlike Unity, which
        /// asks whether the shader declares the property.
        /// </summary>
        public bool HasProperty(string n) => props.ContainsKey(n);
        public bool HasProperty(int id) => HasProperty(Shader.IdToName(id));
        public void SetFloat(string n, float v) => props[n] = v;
        public void SetFloat(int id, float v) => SetFloat(Shader.IdToName(id), v);
        public float GetFloat(string n) => props.TryGetValue(n, out var v) && v is int i ? i : Get<float>(n);
        public float GetFloat(int id) => GetFloat(Shader.IdToName(id));
        public void SetInt(string n, int v) => props[n] = (float)v;
        public void SetInt(int id, int v) => SetInt(Shader.IdToName(id), v);
        public int GetInt(string n) => (int)GetFloat(n);
        public int GetInt(int id) => GetInt(Shader.IdToName(id));
        public void SetColor(string n, Color v) => props[n] = v;
        public void SetColor(int id, Color v) => SetColor(Shader.IdToName(id), v);
        public Color GetColor(string n) => props.TryGetValue(n, out var v) && v is Vector4 q ? (Color)q : Get<Color>(n);
        public Color GetColor(int id) => GetColor(Shader.IdToName(id));
        public void SetVector(string n, Vector4 v) => props[n] = v;
        public void SetVector(int id, Vector4 v) => SetVector(Shader.IdToName(id), v);
        public Vector4 GetVector(string n) => props.TryGetValue(n, out var v) && v is Color c ? (Vector4)c : Get<Vector4>(n);
        public Vector4 GetVector(int id) => GetVector(Shader.IdToName(id));
        public void SetTexture(string n, Texture v) => props[n] = v;
        public void SetTexture(int id, Texture v) => SetTexture(Shader.IdToName(id), v);
        public Texture GetTexture(string n) => Get<Texture>(n);
        public Texture GetTexture(int id) => GetTexture(Shader.IdToName(id));
        public void EnableKeyword(string k) => keywords.Add(k);
        public void DisableKeyword(string k) => keywords.Remove(k);
        public bool IsKeywordEnabled(string k) => keywords.Contains(k);

        public void CopyPropertiesFromMaterial(Material m)
        {
            foreach (var p in m.props) props[p.Key] = p.Value;
            keywords.UnionWith(m.keywords);
        }

        internal override Object CloneAsset() => new Material(this);
    }

    public class Texture : Object
    {
        public int width, height;
        public FilterMode filterMode;
        public TextureWrapMode wrapMode;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        /// <summary>
        /// Each call gives a new 4x4 texture with no pixels, unlike Unity, which returns one shared
        /// white texture.
        /// </summary>
        public static Texture2D whiteTexture => new Texture2D(4, 4);
    }

    public class RenderTexture : Texture
    {
        public int depth;
        public RenderTextureFormat format;
        public static RenderTexture active { get; set; }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format = RenderTextureFormat.Default)
        {
            this.width = width; this.height = height; this.depth = depth; this.format = format;
        }
        public bool Create() => true;
        public void Release() { }
        public bool IsCreated() => true;
        /// <summary>
        /// GetTemporary always makes a new texture and ReleaseTemporary does nothing, unlike Unity,
        /// which reuses textures from a pool.
        /// </summary>
        public static RenderTexture GetTemporary(int width, int height, int depth = 0) => new RenderTexture(width, height, depth);
        public static void ReleaseTemporary(RenderTexture temp) { }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; internal set; }
        public Rect rect { get; internal set; }
        public Vector2 pivot { get; internal set; }
        public float pixelsPerUnit { get; internal set; } = 100;
        public Bounds bounds => new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0));

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100)
            => new Sprite { texture = texture, rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit };
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public int[] triangles = new int[0];
        public Vector2[] uv = new Vector2[0];
        public Color[] colors = new Color[0];
        public Bounds bounds = new Bounds(Vector3.zero, Vector3.one);
        public int vertexCount => vertices.Length;
        public void Clear() { vertices = new Vector3[0]; triangles = new int[0]; uv = new Vector2[0]; colors = new Color[0]; }
        /// <summary>
        /// Does nothing, and this stub mesh has no normals, unlike Unity, which computes normals
        /// from the triangles and vertices.
        /// </summary>
        public void RecalculateNormals() { }
        public void RecalculateBounds()
        {
            if (vertices.Length == 0) { bounds = new Bounds(); return; }
            var b = new Bounds(vertices[0], Vector3.zero);
            foreach (var v in vertices) b.Encapsulate(v);
            bounds = b;
        }
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh = new Mesh();
        /// <summary>
        /// The mesh property gives the shared mesh itself, unlike Unity, which gives the filter its
        /// own copy on first access.
        /// </summary>
        public Mesh mesh { get => sharedMesh; set => sharedMesh = value; }
    }

    public class Renderer : Component
    {
        public bool enabled = true, receiveShadows = true;
        public int sortingOrder, sortingLayerID;
        public string sortingLayerName = "Default";
        Material[] shared = { new Material((Shader)null) };
        bool instanced;

        public Material sharedMaterial { get => shared.Length > 0 ? shared[0] : null; set { shared = new[] { value }; instanced = false; } }
        public Material[] sharedMaterials { get => (Material[])shared.Clone(); set { shared = (Material[])value.Clone(); instanced = false; } }

        /// <summary>The renderer's own copies of its materials, made on first use, as the engine does.</summary>
        public Material[] materials
        {
            get
            {
                if (!instanced)
                {
                    shared = shared.Select(m => m == null ? null : new Material(m) { name = m.name + " (Instance)" }).ToArray();
                    instanced = true;
                }
                return (Material[])shared.Clone();
            }
            set { shared = (Material[])value.Clone(); instanced = true; }
        }

        public Material material { get => materials.FirstOrDefault(); set => materials = new[] { value }; }
        /// <summary>
        /// True whenever the renderer is enabled and its object is active, unlike Unity, where
        /// isVisible means some camera sees the renderer.
        /// </summary>
        public bool isVisible => enabled && gameObject.activeInHierarchy;
        /// <summary>
        /// Centred on the transform with its lossy scale as size, unlike Unity, which gives the
        /// world-space box around the drawn geometry.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh; }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX, flipY;
    }

    public class Light : Behaviour
    {
        public LightType type = LightType.Directional;
        public Color color = Color.white;
        public float intensity = 1, range = 10, spotAngle = 30, shadowStrength = 1;
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
        public int fontSize;
        public float characterSize = 1;
        public TextAnchor anchor;
        public TextAlignment alignment;
    }
}

namespace UnityEngine.Rendering
{
    public enum GraphicsDeviceType
    {
        Direct3D11 = 2, Null = 4, OpenGLES2 = 8, OpenGLES3 = 11, PlayStation4 = 13, XboxOne = 14, Metal = 16, OpenGLCore = 17,
        Direct3D12 = 18, Vulkan = 21, Switch = 22, XboxOneD3D12 = 23, GameCoreXboxOne = 24, GameCoreXboxSeries = 25,
        PlayStation5 = 26, PlayStation5NGGC = 27
    }
}

namespace UnityEngine.Experimental.Rendering
{
    public enum GraphicsFormat { None = 0, R8G8B8A8_UNorm = 8 }
}
