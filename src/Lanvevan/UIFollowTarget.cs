/*
 * Keeps a UI RectTransform over a world-space target every LateUpdate. The target position plus
 * adjustModelPos is projected through the main camera, shifted by adjustPos in pixels, and
 * converted into the parent rect's local space to set anchoredPosition. When limitInScreen is set,
 * it first measures the element's on-screen size and moves the point so the whole element stays
 * inside the screen. The camera, canvas and RectTransform are looked up lazily and cached through
 * the private properties.
 */
using UnityEngine;

namespace Lanvevan
{
    [RequireComponent(typeof(RectTransform))]
    public class UIFollowTarget : MonoBehaviour
    {
        public Transform target;
        public Vector2 adjustPos;
        public Vector3 adjustModelPos = Vector3.zero;

        public Canvas canvasValue;

        public bool limitInScreen;
        public Camera mainCameraValue;
        /// <summary>
        /// When no camera is assigned, Camera.main is taken on first use and stored in
        /// mainCameraValue.
        /// </summary>
        private Camera mainCamera
        {
            get
            {
                if (mainCameraValue == null)
                {
                    mainCameraValue = Camera.main;
                }

                return mainCameraValue;
            }
        }

        /// <summary>
        /// When no canvas is assigned, this depends on a GameObject named "Canvas" existing in the
        /// scene.
        /// </summary>
        private Canvas canvas
        {
            get
            {
                if (canvasValue == null)
                {
                    canvasValue = GameObject.Find("Canvas").GetComponent<Canvas>();
                }

                return canvasValue;
            }
        }

        RectTransform rectTransformValue;
        private RectTransform rectTransform
        {
            get
            {
                if (rectTransformValue == null)
                {
                    rectTransformValue = transform as RectTransform;
                }

                return rectTransformValue;
            }
        }

        /// <summary>
        /// Calling LateUpdate here positions the element as soon as it is enabled, instead of
        /// waiting for the frame's own LateUpdate.
        /// </summary>
        void OnEnable()
        {
            LateUpdate();
        }

        public void LateUpdate()
        {
            // If any piece is missing, the frame is skipped and the element keeps its last
            // position.
            if (target == null || canvas == null || rectTransform == null || mainCamera == null)
            {
                return;
            }

            Vector3 modelPos = target.position + adjustModelPos;

            // In screen pixels; adjustPos is then added as a pixel offset.
            Vector3 screenPos = mainCamera.WorldToScreenPoint(modelPos);

            screenPos += new Vector3(adjustPos.x, adjustPos.y, 0);


            if (!limitInScreen)
            {
                // canvas.worldCamera is passed for the conversion; on a Screen Space Overlay
                // canvas it is null, and Unity then treats the point as overlay space.
                if (RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.parent as RectTransform, screenPos, canvas.worldCamera, out Vector2 newPos))
                {
                    rectTransform.anchoredPosition = newPos;
                }
            }
            else
            {
                // The element's bounds in canvas space are moved to world space with the canvas
                // matrix and then to screen space, which gives its width and height in pixels.
                Bounds bounds = RectTransformUtility.CalculateRelativeRectTransformBounds(canvas.transform, rectTransform);

                Matrix4x4 m = canvas.GetComponent<RectTransform>().localToWorldMatrix;

                Vector3 min = m.MultiplyPoint3x4(bounds.min);
                Vector3 max = m.MultiplyPoint3x4(bounds.max);

                Vector2 screenMin = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, min);
                Vector2 screenMax = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, max);

                float w = Mathf.Abs(screenMax.x - screenMin.x);
                float h = Mathf.Abs(screenMax.y - screenMin.y);

                // The measured box is centered on screenPos, so screenPos is treated as the
                // element's center.
                screenMin = new Vector2(screenPos.x - w / 2, screenPos.y - h / 2);
                screenMax = new Vector2(screenPos.x + w / 2, screenPos.y + h / 2);

                float deltax = 0f;
                float deltay = 0f;

                // Example: with w = 200 and screenPos.x = 50, screenMin.x is -50, so deltax is 50
                // and the center moves to 100, putting the left edge at 0. Because of the else-if,
                // an element wider than the screen is aligned to the left edge.
                if (screenMin.x < 0)
                {
                    deltax = -screenMin.x;
                }
                else if (screenMax.x > Screen.width)
                {
                    deltax = Screen.width - screenMax.x;
                }

                if (screenMin.y < 0)
                {
                    deltay = -screenMin.y;
                }
                else if (screenMax.y > Screen.height)
                {
                    deltay = Screen.height - screenMax.y;
                }

                // The shifted point goes through the same parent-space conversion as the unclamped
                // path.
                Vector2 tmpScreenPoint = new Vector2(screenPos.x + deltax, screenPos.y + deltay);

                if (RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.parent as RectTransform, tmpScreenPoint, canvas.worldCamera, out Vector2 newPos))
                {
                    rectTransform.anchoredPosition = newPos;
                }
            }
        }
    }
}
