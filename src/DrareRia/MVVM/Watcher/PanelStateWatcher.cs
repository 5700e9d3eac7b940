/*
 * Drives a panel from a bound int read as PanelState. Enter and Leave go through the OnEnter and
 * OnLeave UnityEvents, while Show and Hide only change visibility. Setup waits for the first
 * value: it records the resting local position, obtains CanvasGroup and GraphicRaycaster, and
 * attaches the enter and leave handlers to the events. Hiding never deactivates the object; it
 * sets alpha to 0 and moves it by the shared static Offset.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Animancer;

namespace DrareRia.MVVM.Watcher
{
    [DisallowMultipleComponent]
    public partial class PanelStateWatcher : ViewWatcher, INotifyModelChanged
    {
        private Vector3 originPosition_;
        private CanvasGroup canvasGroup_;
        private GraphicRaycaster graphicRaycaster_;

        public enum PanelState
        {
            kEnter = 1,
            kLeave = 2,
            kShow = 3,
            kHide = 4,
        }

        /// <summary>
        /// Static, so one offset applies to every panel.
        /// </summary>
        public static Vector3 Offset;

        public UnityEvent OnEnter = new UnityEvent();
        public UnityEvent OnLeave = new UnityEvent();

        private void Initialize()
        {
            originPosition_ = transform.localPosition;
            canvasGroup_ = gameObject.RequireComponent<CanvasGroup>();
            graphicRaycaster_ = gameObject.RequireComponent<GraphicRaycaster>();
            OnEnter.AddListener(() => { OnPanelEnter(); });
            OnLeave.AddListener(() => { OnPanelLeave(); });
        }

        public void OnValueChanged(int value)
        {
            // A null canvasGroup_ marks the panel as not yet set up, so Initialize runs only once.
            // Values outside 1–4 match no case and do nothing.
            if (canvasGroup_ == null) Initialize();
            switch ((PanelState)value)
            {
                case PanelState.kEnter:
                    OnEnter?.Invoke();
                    break;
                case PanelState.kLeave:
                    OnLeave?.Invoke();
                    break;
                case PanelState.kShow:
                    SetVisible(true);
                    break;
                case PanelState.kHide:
                    SetVisible(false);
                    break;
            }
        }

        void OnPanelEnter()
        {
            // The last sibling is drawn over the others, which brings the entering panel to the
            // front.
            transform.SetAsLastSibling();
            EnableLuaBehaviour(true);
            SetInteractable(true);
            SetVisible(true);
            PlayAnimation(true, null);
        }

        void OnPanelLeave()
        {
            EnableLuaBehaviour(false);
            SetInteractable(false);
            // Input is cut off at once, but visibility is removed only in the callback passed to
            // PlayAnimation.
            PlayAnimation(false, () =>
            {
                SetVisible(false);
            });
        }

        void EnableLuaBehaviour(bool enable)
        {
            if (TryGetComponent<LuaBehaviour>(out var luaBehaviour))
            {
                luaBehaviour.enabled = enable;
            }
        }

        void SetVisible(bool enable)
        {
            canvasGroup_.alpha = enable ? 1 : 0;
            if (enable)
            {
                transform.localPosition = originPosition_;
                // Show also reactivates an object that was deactivated elsewhere.
                if (!gameObject.activeSelf) gameObject.SetActive(true);
            }
            else
            {
                transform.localPosition = originPosition_ + Offset;
            }
        }

        void SetInteractable(bool enable)
        {
            canvasGroup_.interactable = enable;
            // Both the CanvasGroup's interactable flag and the raycaster are switched, so the
            // panel stops taking input either way.
            graphicRaycaster_.enabled = enable;
        }
    }
}
