/*
 * Animates a Text or TextMeshProUGUI number toward each new bound int. The first value, or any
 * value that arrives while the object is inactive, is shown at once. Otherwise a coroutine moves
 * currValue_ to targetValue_ in at most MaxFadeCount steps, one step per 1/FPS seconds of real
 * time. OnEnable snaps to the target, so an animation cut short by deactivation does not leave a
 * stale number.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace DrareRia.MVVM.Watcher
{
    [DisallowMultipleComponent]
    public class NumberDanceWatcher : ViewWatcher, INotifyModelChanged
    {
        public int FPS = 20;
        public int MaxFadeCount = 10;
        bool initialized_;
        int targetValue_;
        int currValue_;
        Action<string> setText_;
        /// <summary>
        /// With "N0", this separator turns 1234567 into "1 234 567".
        /// </summary>
        static readonly System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo
        {
            NumberGroupSeparator = " "
        };

        public void OnValueChanged(int value)
        {
            if (initialized_ && targetValue_ == value) return;
            targetValue_ = value;
            // Coroutines cannot run on an inactive object, so the value jumps straight to the
            // target.
            if (!initialized_ || !gameObject.activeInHierarchy)
            {
                initialized_ = true;
                currValue_ = targetValue_;
                SetValue(currValue_);
                return;
            }

            if (currValue_ == targetValue_) return;
            // Any running animation is stopped, and the new one starts from the number currently
            // shown.
            StopAllCoroutines();
            StartCoroutine(Dance());
        }

        void SetValue(int value)
        {
            // The text setter is found once and cached, with Text tried before TextMeshProUGUI. If
            // neither is present, the error is logged and the lookup is retried on the next call.
            if (setText_ == null)
            {
                if (TryGetComponent(out Text tv))
                {
                    setText_ = val => tv.text = val;
                }
                else if (TryGetComponent(out TMPro.TextMeshProUGUI tmp))
                {
                    setText_ = val => tmp.text = val;
                }
                else
                {
                    Log.Error("NumberDanceWatcher " + transform.GetFullPath() + " require Text/TextMeshProUGUI");
                    return;
                }
            }
            setText_(value.ToString("N0", nfi));
        }

        IEnumerator Dance()
        {
            var sleep = new WaitForSecondsRealtime((float)(1.0 / FPS));
            var diff = targetValue_ - currValue_;
            var updateCount = Mathf.Min(Mathf.Abs(diff), MaxFadeCount);
            // The earlier equality check makes diff nonzero, so updateCount is never 0 here. For
            // example, 0 to 25 with MaxFadeCount 10 gives 10 ticks with integer step 2: the first
            // nine show 2 through 18, and the tenth shows exactly 25.
            var step = diff / updateCount;

            while (updateCount > 0)
            {
                yield return sleep;
                if (--updateCount > 0) currValue_ += step;
                else currValue_ = targetValue_;
                SetValue(currValue_);
            }
        }

        void OnEnable()
        {
            if (currValue_ != targetValue_)
            {
                currValue_ = targetValue_;
                SetValue(currValue_);
            }
        }
    }
}
