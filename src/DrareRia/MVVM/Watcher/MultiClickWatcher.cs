/*
 * Invokes Callback when ClickCount clicks arrive with each gap shorter than HoldTime seconds.
 */
using UnityEngine;
using System;
using UnityEngine.EventSystems;

namespace DrareRia.MVVM.Watcher
{
    [DisallowMultipleComponent]
    public class MultiClickWatcher : ViewWatcher, INotifyUnityAction, IPointerClickHandler
    {
        public int ClickCount;
        public float HoldTime = 0.5f;
        public Action Callback { get; set; }
        float clickTime_;
        int clickCount_;

        public void OnPointerClick(PointerEventData eventData)
        {
            // For example, with ClickCount 2 and HoldTime 0.5, clicks at 10.0 and 10.3 count 1 and
            // then 2, which fires. A third click at 10.6 makes 3 and does not fire. A click at
            // 11.2 resets the count to 1.
            if (eventData.clickTime - clickTime_ < HoldTime)
            {
                ++clickCount_;
            }
            else
            {
                clickCount_ = 1;
            }
            clickTime_ = eventData.clickTime;
            if (clickCount_ == ClickCount) Callback?.Invoke();
        }
    }
}
