// Stand-in for the engine's UI layout core: RectTransform (a Transform with a rect: anchors, pivot,
// size and an anchored position measured from its anchors in the parent's rect), RectTransformUtility
// (plain math with the given camera; no camera means a screen-space overlay, where world units are
// pixels), Canvas and CanvasRenderer, which keep their state.
using System;

namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public sealed class RectTransform : Transform
    {
        public enum Axis { Horizontal, Vertical }
        public enum Edge { Left, Right, Top, Bottom }

        public Vector2 anchorMin = new Vector2(0.5f, 0.5f), anchorMax = new Vector2(0.5f, 0.5f), pivot = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta = new Vector2(100, 100);

        /// <summary>Its size: sizeDelta plus the part of the parent's rect between the anchors.</summary>
        public Rect rect
        {
            get
            {
                var size = sizeDelta;
                if (parent is RectTransform p)
                {
                    var pr = p.rect;
                    size += new Vector2((anchorMax.x - anchorMin.x) * pr.width, (anchorMax.y - anchorMin.y) * pr.height);
                }
                return new Rect(-pivot.x * size.x, -pivot.y * size.y, size.x, size.y);
            }
        }

        /// <summary>Where the anchors put the pivot in the parent's space (the parent's centre when it has no rect).</summary>
        Vector2 AnchorPoint()
        {
            if (!(parent is RectTransform p)) return Vector2.zero;
            var pr = p.rect;
            return new Vector2(pr.xMin + Mathf.Lerp(anchorMin.x, anchorMax.x, pivot.x) * pr.width,
                               pr.yMin + Mathf.Lerp(anchorMin.y, anchorMax.y, pivot.y) * pr.height);
        }

        public Vector2 anchoredPosition
        {
            get => (Vector2)localPosition - AnchorPoint();
            set { var v = value + AnchorPoint(); localPosition = new Vector3(v.x, v.y, localPosition.z); }
        }

        public Vector3 anchoredPosition3D
        {
            get { var a = anchoredPosition; return new Vector3(a.x, a.y, localPosition.z); }
            set { anchoredPosition = value; var p = localPosition; p.z = value.z; localPosition = p; }
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            float parentSize = parent is RectTransform p ? (axis == Axis.Horizontal ? p.rect.width : p.rect.height) : 0;
            if (axis == Axis.Horizontal) sizeDelta.x = size - (anchorMax.x - anchorMin.x) * parentSize;
            else sizeDelta.y = size - (anchorMax.y - anchorMin.y) * parentSize;
        }

        /// <summary>Bottom-left, top-left, top-right, bottom-right, in its own space.</summary>
        public void GetLocalCorners(Vector3[] corners)
        {
            var r = rect;
            corners[0] = new Vector3(r.xMin, r.yMin); corners[1] = new Vector3(r.xMin, r.yMax);
            corners[2] = new Vector3(r.xMax, r.yMax); corners[3] = new Vector3(r.xMax, r.yMin);
        }

        public void GetWorldCorners(Vector3[] corners)
        {
            GetLocalCorners(corners);
            for (int i = 0; i < 4; i++) corners[i] = TransformPoint(corners[i]);
        }
    }

    public static class RectTransformUtility
    {
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
            => cam == null ? new Vector2(worldPoint.x, worldPoint.y) : (Vector2)cam.WorldToScreenPoint(worldPoint);

        /// <summary>The ray through the screen point: from the camera, or straight into the screen without one.</summary>
        public static Ray ScreenPointToRay(Camera cam, Vector2 screenPos)
            => cam == null ? new Ray(new Vector3(screenPos.x, screenPos.y, -100000), Vector3.forward) : cam.ScreenPointToRay(screenPos);

        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = Vector3.zero;
            var ray = ScreenPointToRay(cam, screenPoint);
            var plane = new Plane(rect.rotation * Vector3.back, rect.position);
            if (!plane.Raycast(ray, out float enter)) return false;
            worldPoint = ray.GetPoint(enter);
            return true;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out var world)) return false;
            localPoint = rect.InverseTransformPoint(world);
            return true;
        }

        /// <summary>The box of child's rect and its descendants' rects, in root's space.</summary>
        public static Bounds CalculateRelativeRectTransformBounds(Transform root, Transform child)
        {
            var corners = new Vector3[4];
            bool any = false;
            var b = new Bounds();
            foreach (var rt in child.GetComponentsInChildren<RectTransform>())
            {
                rt.GetWorldCorners(corners);
                for (int i = 0; i < 4; i++)
                {
                    var p = root.InverseTransformPoint(corners[i]);
                    if (!any) { b = new Bounds(p, Vector3.zero); any = true; } else b.Encapsulate(p);
                }
            }
            return b;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam = null)
            => ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out var local) && rect.rect.Contains(local);
    }

    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode = RenderMode.ScreenSpaceOverlay;
        public Camera worldCamera;
        public float scaleFactor = 1, planeDistance = 100;
        public int sortingOrder, sortingLayerID;
        public bool overrideSorting, pixelPerfect;
        public string sortingLayerName = "Default";
        public bool isRootCanvas => transform.parent == null || transform.parent.GetComponentInParent<Canvas>() == null;
        public Canvas rootCanvas { get { var c = this; for (var t = transform.parent; t != null; t = t.parent) { var p = t.GetComponent<Canvas>(); if (p != null) c = p; } return c; } }
        public delegate void WillRenderCanvases();
        /// <summary>Raised before each frame is drawn (by the frame loop, after LateUpdate) and by ForceUpdateCanvases.</summary>
        public static event WillRenderCanvases willRenderCanvases;
        public static void ForceUpdateCanvases() => willRenderCanvases?.Invoke();
        internal static void SendWillRenderCanvases() => willRenderCanvases?.Invoke();
    }

    public sealed class CanvasRenderer : Component
    {
        Color colorValue = Color.white;
        public bool cull;
        public void SetColor(Color color) => colorValue = color;
        public Color GetColor() => colorValue;
        public void SetAlpha(float alpha) => colorValue.a = alpha;
        public float GetAlpha() => colorValue.a;
    }
}
