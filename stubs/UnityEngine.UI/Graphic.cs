// Stand-in for the engine's UI graphics (UnityEngine.UI): nothing is drawn, but a graphic builds its
// mesh as the engine does. A change marks it dirty; before the frame is "rendered"
// (Canvas.willRenderCanvases, raised by the frame loop and by Canvas.ForceUpdateCanvases) each dirty,
// active graphic fills a VertexHelper in OnPopulateMesh (a quad for its rect; a Text one quad per
// visible character, laid out on lines of fontSize), lets the mesh effects on its object modify it,
// and keeps the result in `vertices` (stand-in only: what the canvas renderer would draw).
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public struct UIVertex
    {
        public Vector3 position;
        public Vector3 normal;
        public Vector4 tangent;
        public Color32 color;
        public Vector4 uv0, uv1;
        public static UIVertex simpleVert => new UIVertex { color = new Color32(255, 255, 255, 255), normal = Vector3.back, tangent = new Vector4(1, 0, 0, -1) };
    }

    /// <summary>The vertex and index lists a graphic's mesh is built in.</summary>
    public class VertexHelper : IDisposable
    {
        readonly List<Vector3> positions = new List<Vector3>();
        readonly List<Color32> colors = new List<Color32>();
        readonly List<Vector4> uv0s = new List<Vector4>(), uv1s = new List<Vector4>(), tangents = new List<Vector4>();
        readonly List<Vector3> normals = new List<Vector3>();
        readonly List<int> indices = new List<int>();

        public int currentVertCount => positions.Count;
        public int currentIndexCount => indices.Count;

        public void Clear()
        {
            positions.Clear(); colors.Clear(); uv0s.Clear(); uv1s.Clear(); normals.Clear(); tangents.Clear(); indices.Clear();
        }

        public void PopulateUIVertex(ref UIVertex vertex, int i)
        {
            vertex.position = positions[i];
            vertex.color = colors[i];
            vertex.uv0 = uv0s[i];
            vertex.uv1 = uv1s[i];
            vertex.normal = normals[i];
            vertex.tangent = tangents[i];
        }

        public void SetUIVertex(UIVertex vertex, int i)
        {
            positions[i] = vertex.position;
            colors[i] = vertex.color;
            uv0s[i] = vertex.uv0;
            uv1s[i] = vertex.uv1;
            normals[i] = vertex.normal;
            tangents[i] = vertex.tangent;
        }

        public void AddVert(Vector3 position, Color32 color, Vector4 uv0)
            => AddVert(new UIVertex { position = position, color = color, uv0 = uv0, normal = Vector3.back, tangent = new Vector4(1, 0, 0, -1) });

        public void AddVert(UIVertex v)
        {
            positions.Add(v.position); colors.Add(v.color); uv0s.Add(v.uv0); uv1s.Add(v.uv1); normals.Add(v.normal); tangents.Add(v.tangent);
        }

        public void AddTriangle(int idx0, int idx1, int idx2) { indices.Add(idx0); indices.Add(idx1); indices.Add(idx2); }

        /// <summary>Four vertices and the two triangles (0,1,2) and (2,3,0) of a quad.</summary>
        public void AddUIVertexQuad(UIVertex[] verts)
        {
            int start = currentVertCount;
            for (int i = 0; i < 4; i++) AddVert(verts[i]);
            AddTriangle(start, start + 1, start + 2);
            AddTriangle(start + 2, start + 3, start);
        }

        /// <summary>The triangle stream: one vertex per index.</summary>
        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            var v = new UIVertex();
            foreach (int i in indices) { PopulateUIVertex(ref v, i); stream.Add(v); }
        }

        /// <summary>The vertices in order (stand-in only: the mesh a graphic keeps).</summary>
        public List<UIVertex> GetVertices()
        {
            var list = new List<UIVertex>(currentVertCount);
            var v = new UIVertex();
            for (int i = 0; i < currentVertCount; i++) { PopulateUIVertex(ref v, i); list.Add(v); }
            return list;
        }

        public void Dispose() => Clear();
    }

    public interface IMeshModifier
    {
        void ModifyMesh(VertexHelper verts);
    }

    public abstract class BaseMeshEffect : UIBehaviour, IMeshModifier
    {
        Graphic graphicValue;
        protected Graphic graphic => graphicValue != null ? graphicValue : (graphicValue = GetComponent<Graphic>());

        protected override void OnEnable() { base.OnEnable(); if (graphic != null) graphic.SetVerticesDirty(); }
        protected override void OnDisable() { if (graphic != null) graphic.SetVerticesDirty(); base.OnDisable(); }

        public abstract void ModifyMesh(VertexHelper vh);
    }

    public class Graphic : UIBehaviour
    {
        static readonly HashSet<Graphic> dirty = new HashSet<Graphic>();

        static Graphic()
        {
            Canvas.willRenderCanvases += RebuildDirty;
        }

        static void RebuildDirty()
        {
            var list = new List<Graphic>(dirty);
            dirty.Clear();
            foreach (var g in list) if (g != null && !g.destroyed && g.IsActive()) g.Rebuild();
        }

        [SerializeField] Color colorValue = Color.white;
        public Material material;
        public bool raycastTarget = true;
        [NonSerialized] List<UIVertex> mesh = new List<UIVertex>();

        public virtual Color color { get => colorValue; set { if (colorValue == value) return; colorValue = value; SetVerticesDirty(); } }
        public RectTransform rectTransform => transform as RectTransform;
        public Canvas canvas => GetComponentInParent<Canvas>();
        public CanvasRenderer canvasRenderer => gameObject.GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>();

        /// <summary>Stand-in only: the vertices of the mesh built at the last rebuild.</summary>
        public IReadOnlyList<UIVertex> vertices => mesh;

        public virtual void SetAllDirty() { SetLayoutDirty(); SetVerticesDirty(); SetMaterialDirty(); }
        public virtual void SetLayoutDirty() { }
        public virtual void SetMaterialDirty() { }
        public virtual void SetVerticesDirty() { dirty.Add(this); }

        protected override void OnEnable() { base.OnEnable(); SetAllDirty(); }

        /// <summary>Builds the mesh: OnPopulateMesh, then every enabled mesh effect on the object.</summary>
        public virtual void Rebuild()
        {
            var vh = new VertexHelper();
            OnPopulateMesh(vh);
            foreach (var c in GetComponents<Component>())
                if (c is IMeshModifier m && (!(c is Behaviour b) || b.enabled)) m.ModifyMesh(vh);
            mesh = vh.GetVertices();
        }

        /// <summary>A quad over the rect in the graphic's colour.</summary>
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            var r = rectTransform != null ? rectTransform.rect : new Rect(-50, -50, 100, 100);
            AddQuad(vh, new Vector2(r.xMin, r.yMin), new Vector2(r.xMax, r.yMax), color);
        }

        internal static void AddQuad(VertexHelper vh, Vector2 min, Vector2 max, Color32 color)
        {
            int start = vh.currentVertCount;
            vh.AddVert(new Vector3(min.x, min.y), color, new Vector4(0, 0, 0, 0));
            vh.AddVert(new Vector3(min.x, max.y), color, new Vector4(0, 1, 0, 0));
            vh.AddVert(new Vector3(max.x, max.y), color, new Vector4(1, 1, 0, 0));
            vh.AddVert(new Vector3(max.x, min.y), color, new Vector4(1, 0, 0, 0));
            vh.AddTriangle(start, start + 1, start + 2);
            vh.AddTriangle(start + 2, start + 3, start);
        }

        /// <summary>Whether a screen point hits this graphic: inside its rect and let through by the raycast filters on it and its parents.</summary>
        public virtual bool Raycast(Vector2 sp, Camera eventCamera)
        {
            if (!isActiveAndEnabled) return false;
            for (var t = transform; t != null; t = t.parent)
            {
                foreach (var c in t.GetComponents<Component>())
                {
                    if (c is CanvasGroup g && g.enabled && !g.blocksRaycasts) return false;
                    if (c is ICanvasRaycastFilter f && (!(c is Behaviour b) || b.isActiveAndEnabled) && !f.IsRaycastLocationValid(sp, eventCamera)) return false;
                }
            }
            return true;
        }
    }

    public class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        Sprite spriteValue;
        public Type type;
        public float fillAmount = 1;
        public bool preserveAspect;
        public Sprite sprite { get => spriteValue; set { if (spriteValue == value) return; spriteValue = value; SetAllDirty(); } }
        public Sprite overrideSprite { get => sprite; set => sprite = value; }
        public void SetNativeSize()
        {
            if (spriteValue != null && rectTransform != null) rectTransform.sizeDelta = spriteValue.rect.size;
        }
    }

    public class RawImage : MaskableGraphic
    {
        Texture textureValue;
        public Texture texture { get => textureValue; set { if (textureValue == value) return; textureValue = value; SetVerticesDirty(); } }
        public Rect uvRect = new Rect(0, 0, 1, 1);
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class Text : MaskableGraphic
    {
        [SerializeField] string textValue = "";
        [SerializeField] int fontSizeValue = 14;
        public bool resizeTextForBestFit;
        public int resizeTextMinSize = 10, resizeTextMaxSize = 40;
        public bool supportRichText = true;
        public TextAnchor alignment = TextAnchor.UpperLeft;
        public float lineSpacing = 1;

        public virtual string text { get => textValue; set { var v = value ?? ""; if (v == textValue) return; textValue = v; SetVerticesDirty(); } }
        public int fontSize { get => fontSizeValue; set { if (value == fontSizeValue) return; fontSizeValue = value; SetVerticesDirty(); } }

        /// <summary>One quad per visible character, half a fontSize wide and a fontSize high, from the top-left
        /// of the rect; a newline starts a line fontSize * lineSpacing lower.</summary>
        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            var r = rectTransform != null ? rectTransform.rect : new Rect(0, 0, 0, 0);
            float w = fontSize * 0.5f, h = fontSize;
            float x = r.xMin, top = r.yMax;
            foreach (char ch in textValue)
            {
                if (ch == '\n') { x = r.xMin; top -= h * lineSpacing; continue; }
                if (!char.IsWhiteSpace(ch)) AddQuad(vh, new Vector2(x, top - h), new Vector2(x + w, top), color);
                x += w;
            }
        }
    }
}
