/*
 * Tweens a ScrollRect so that a chosen child ends up centred in the viewport along each enabled
 * axis. Assigning Child or calling ScrollToCenter measures the child's bounds in viewport space
 * and turns the gap between its centre and the viewport centre into a normalized scroll offset. It
 * then starts a DOTween tween of the normalized position lasting Duration seconds. A new request
 * kills the running tween on that axis first, and all tweens are killed when the component is
 * destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DrareRia
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(ScrollRect))]
    public class ScrollToChild : MonoBehaviour
    {
        public ScrollRect ScrollRect;

        public float Duration = 0.5f;

        private RectTransform child_;
        private DG.Tweening.Tweener horizontalTweener_;
        private DG.Tweening.Tweener verticalTweener_;

        public RectTransform Child
        {
            get => child_;
            set
            {
                // Null is stored but starts no scroll.
                child_ = value;
                if (value != null)
                {
                    ScrollToCenter(value);
                }
            }
        }

        public void ScrollToCenter(RectTransform child)
        {
            if (ScrollRect.horizontal)
            {
                horizontalTweener_?.Kill();
                ScrollToCenter(child, true);
            }
            if (ScrollRect.vertical)
            {
                verticalTweener_?.Kill();
                ScrollToCenter(child, false);
            }
        }

        private void ScrollToCenter(RectTransform child, bool horizontal)
        {
            var viewport = ScrollRect.viewport != null ? ScrollRect.viewport : ScrollRect.GetComponent<RectTransform>();
            var axis = horizontal ? 0 : 1;
            var childBounds = TransformBoundsTo(child, viewport);
            // Positive when the child's centre lies left of or below the viewport centre. Example:
            // viewport centre x 0, child centre x 150, content 1000 wide, viewport 400 wide:
            // distance is -150, hidden length 600, offset -0.25, so a position of 0.5 moves to
            // 0.75.
            var distance = viewport.rect.center[axis] - childBounds.center[axis];
            var normalizedDistance = ScrollRect.normalizedPosition[axis] - NormalizeScrollDistance(ScrollRect, axis, distance);
            if (horizontal)
            {
                // Clamping keeps the target within the scrollable range, so a child near an edge
                // scrolls only as far as the content allows.
                var end = Mathf.Clamp(normalizedDistance, 0f, 1f);
                horizontalTweener_ = DG.Tweening.DOTween.To(() => ScrollRect.horizontalNormalizedPosition, (value) => ScrollRect.horizontalNormalizedPosition = value, end, Duration);
            }
            else
            {
                var end = Mathf.Clamp(normalizedDistance, 0f, 1f);
                verticalTweener_ = DG.Tweening.DOTween.To(() => ScrollRect.verticalNormalizedPosition, (value) => ScrollRect.verticalNormalizedPosition = value, end, Duration);
            }
        }

        // 计算source的边界转换为target本地空间的边界
        private static Bounds TransformBoundsTo(RectTransform source, Transform target)
        {
            var corners = new Vector3[4];
            source.GetWorldCorners(corners);
            var min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            var max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
            var matrix = target.worldToLocalMatrix;
            for (var i = 0; i < 4; ++i)
            {
                var corner = matrix.MultiplyPoint3x4(corners[i]);
                min = Vector3.Min(corner, min);
                max = Vector3.Max(corner, max);
            }
            // Starting from a zero-size box at min and encapsulating max gives the axis-aligned
            // box around the four transformed corners.
            var bounds = new Bounds(min, Vector3.zero);
            bounds.Encapsulate(max);
            return bounds;
        }

        private static float NormalizeScrollDistance(ScrollRect scrollRect, int axis, float distance)
        {
            var viewport = scrollRect.viewport != null ? scrollRect.viewport : scrollRect.GetComponent<RectTransform>();
            var viewBounds = new Bounds(viewport.rect.center, viewport.rect.size);
            var content = scrollRect.content;
            var contentBounds = content != null ? TransformBoundsTo(content, viewport) : new Bounds();
            // Length of content that doesn't fit in the view; the normalized range 0 to 1 spans
            // this many units.
            var hiddenLength = contentBounds.size[axis] - viewBounds.size[axis];
            return distance / hiddenLength;
        }

        private void OnDestroy()
        {
            // Tweens still running at destruction would keep writing to the ScrollRect through
            // their setters, so they are killed here.
            horizontalTweener_?.Kill();
            horizontalTweener_ = null;
            verticalTweener_?.Kill();
            verticalTweener_ = null;
        }
    }
}
