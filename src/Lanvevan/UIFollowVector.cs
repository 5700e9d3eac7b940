/*
 * Each LateUpdate, places a UI RectTransform over a fixed world point instead of a Transform. The
 * nullable target is projected through the main camera to screen pixels and then converted into
 * the parent rect's local space. When target is null, updates stop and the element stays where it
 * was.
 */
using UnityEngine;

namespace Lanvevan
{
    [RequireComponent(typeof(RectTransform))]
    public class UIFollowVector : MonoBehaviour
    {
        /// <summary>
        /// Unity does not serialize nullable fields, so target can only be set from code.
        /// </summary>
        public Vector3? target;

        public Canvas canvasValue;

        public Camera mainCameraValue;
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

        void OnEnable()
        {
            LateUpdate();
        }

        public void LateUpdate()
        {
            if (!target.HasValue || canvas == null || rectTransform == null)
            {
                return;
            }

            // WorldToScreenPoint returns pixel coordinates with depth in z. Only x and y are used
            // when converting to the parent's local point.
            Vector3 viewPortPos = mainCamera.WorldToScreenPoint(target.Value);

            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.parent as RectTransform, viewPortPos, canvas.worldCamera, out Vector2 newPos))
            {
                rectTransform.anchoredPosition = newPos;
            }
        }
    }
}
