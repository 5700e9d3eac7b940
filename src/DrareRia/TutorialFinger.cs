/*
 * Highlights one Button or Toggle for a tutorial. A finger transform follows the target every
 * frame, and clicking the target raises OnClick. As a canvas raycast filter, this object accepts
 * hits everywhere except over the target, so presses there pass through to it. SetTarget by path
 * finds the object with GameObject.Find and requires a RectTransform; RemoveTarget unhooks the
 * control and hides the finger.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DrareRia
{
    [DisallowMultipleComponent]
    public class TutorialFinger : MonoBehaviour, ICanvasRaycastFilter
    {
        public Transform Finger;
        public Action OnClick;

        private RectTransform targetRectTransform_;
        private Action removeListener_;

        public void SetTarget(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                Log.Error("TutorialFinger path is empty");
                return;
            }
            var targetGameObject = GameObject.Find(path);
            if (targetGameObject == null)
            {
                Log.Error($"TutorialFinger {path} not find");
                return;
            }
            if (!targetGameObject.TryGetComponent<RectTransform>(out var targetRectTransform))
            {
                Log.Error($"TutorialFinger {path} require RectTransform");
                return;
            }
            SetTarget(targetRectTransform);
        }

        public void SetTarget(RectTransform rectTransform)
        {
            if (targetRectTransform_ != null)
            {
                // 如果已经有target就先取消原有的
                RemoveTarget();
            }

            if (rectTransform.TryGetComponent<Button>(out var button))
            {
                button.onClick.AddListener(OnButtonClick);
                // The closure captures the exact control, so RemoveTarget can unhook it later
                // without knowing whether it was a button or a toggle.
                removeListener_ = () => button.onClick.RemoveListener(OnButtonClick);
            }
            else if (rectTransform.TryGetComponent<Toggle>(out var toggle))
            {
                toggle.onValueChanged.AddListener(OnToggleValueChanged);
                removeListener_ = () => toggle.onValueChanged.RemoveListener(OnToggleValueChanged);
            }
            else
            {
                // With neither control, the call ends with no target set, since any previous
                // target was already removed above.
                Log.Error($"TutorialFinger {rectTransform.GetFullPath()} require Button/Toggle");
                return;
            }

            targetRectTransform_ = rectTransform;
            Finger.gameObject.SetActive(true);
        }

        public void RemoveTarget()
        {
            if (targetRectTransform_ == null)
            {
                return;
            }
            targetRectTransform_ = null;
            removeListener_();
            removeListener_ = null;
            Finger.gameObject.SetActive(false);
        }

        public bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
        {
            // With no target every point is rejected, so all input passes through while idle.
            if (targetRectTransform_ == null)
            {
                return false;
            }
            // Points inside the target return false, so the press falls through to it; points
            // outside return true and are caught by this object.
            return !RectTransformUtility.RectangleContainsScreenPoint(targetRectTransform_, screenPoint, eventCamera);
        }

        private void OnButtonClick()
        {
            OnClick?.Invoke();
        }

        private void OnToggleValueChanged(bool isOn)
        {
            // Only switching the toggle on counts as a tutorial click.
            if (isOn)
            {
                OnClick?.Invoke();
            }
        }

        private void LateUpdate()
        {
            if (targetRectTransform_ != null)
            {
                Finger.position = targetRectTransform_.position;
            }
        }
    }
}
