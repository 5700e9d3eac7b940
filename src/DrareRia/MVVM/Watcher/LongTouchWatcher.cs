/*
 * Turns a held press into repeated callbacks. Pointer-down starts a coroutine that waits HoldTime
 * seconds and then invokes Callback every Interval seconds until pointer-up or exit stops it. If
 * the press ends before the first repeat, StopWatch fires Callback once, so a short tap still
 * counts.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.EventSystems;

namespace DrareRia.MVVM.Watcher
{
    [DisallowMultipleComponent]
    public class LongTouchWatcher : ViewWatcher, INotifyUnityAction, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
    {
        public float HoldTime = 0.3f;
        public float Interval = 0.1f;
        public Action Callback { get; set; }
        bool isWatching_;
        int invokeCount_;

        public void OnPointerDown(PointerEventData eventData)
        {
            StartCoroutine(WatchTouch());
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            StopWatch();
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            StopWatch();
        }

        IEnumerator WatchTouch()
        {
            isWatching_ = true;
            invokeCount_ = 0;
            // Realtime waits keep the timing independent of Time.timeScale.
            yield return new WaitForSecondsRealtime(HoldTime);

            var delay = new WaitForSecondsRealtime(Interval);
            while (true)
            {
                ++invokeCount_;
                Callback?.Invoke();
                yield return delay;
            }
        }

        void StopWatch()
        {
            // The guard stops a pointer-up followed by an exit from firing twice. For example,
            // with HoldTime 0.3, a release at 0.2 s leaves invokeCount_ at 0, so exactly one call
            // is made.
            if (!isWatching_) return;
            isWatching_ = false;
            StopAllCoroutines();

            // 防止点击 监听失效
            if (invokeCount_ == 0) Callback?.Invoke();
        }
    }
}
