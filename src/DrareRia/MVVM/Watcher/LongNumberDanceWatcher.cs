/*
 * Shows a long value on a Text or TextMeshProUGUI with space-separated thousands. The first value,
 * and any value arriving while inactive, is shown at once. Later changes run a coroutine that
 * counts currValue_ toward targetValue_ at FPS ticks per second in at most MaxFadeCount steps.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace DrareRia.MVVM.Watcher
{
    [DisallowMultipleComponent]
    public class LongNumberDanceWatcher : ViewWatcher, INotifyModelChanged
    {
        public int FPS = 20;
        public int MaxFadeCount = 10;

        /// <summary>
        /// N0 with this separator renders 1234567 as "1 234 567".
        /// </summary>
        private static readonly NumberFormatInfo nfi = new NumberFormatInfo { NumberGroupSeparator = " " };

        private bool initialized_ = false;
        private long targetValue_ = 0;
        private long currValue_ = 0;
        private System.Action<string> setText_ = null;

        public void OnValueChanged(long value)
        {
            if (initialized_ && targetValue_ == value)
            {
                return;
            }

            targetValue_ = value;
            if (!initialized_ || !gameObject.activeInHierarchy)
            {
                initialized_ = true;
                currValue_ = targetValue_;
                SetValue(currValue_);
            }
            else
            {
                if (currValue_ == targetValue_)
                {
                    return;
                }

                // A new target restarts the count from wherever the previous one stopped.
                StopAllCoroutines();
                StartCoroutine(Dance());
            }

        }

        private void SetValue(long value)
        {
            if (null == setText_)
            {
                if (TryGetComponent<Text>(out Text txt))
                {
                    // The setter is resolved once and cached, so the component lookup only repeats
                    // while neither text type is found.
                    setText_ = (string val) => txt.text = val;
                }
                else if (TryGetComponent<TextMeshProUGUI>(out TextMeshProUGUI tmp))
                {
                    setText_ = (string val) => tmp.text = val;
                }
                else
                {
                    Log.Error("LongNumberDanceWatcher " + this.transform.GetFullPath() + " require Text/TextMeshProUGUI");
                    return;
                }
            }

            setText_(value.ToString("N0", nfi));
        }

        private IEnumerator Dance()
        {
            WaitForSecondsRealtime sleep = new WaitForSecondsRealtime(1f / FPS);

            long gap = targetValue_ - currValue_;
            // Example: gap 1005 with MaxFadeCount 10 gives 10 ticks and step 100 (100.5
            // truncated); nine ticks add 100 each and the last snaps to the target, absorbing the
            // remainder.
            float updateCount = Mathf.Min(Mathf.Abs(gap), MaxFadeCount);
            long step = (long)(gap / updateCount);
            while (updateCount > 0)
            {
                yield return sleep;
                updateCount--;
                if (updateCount > 0)
                {
                    currValue_ += step;
                }
                else
                {
                    currValue_ = targetValue_;
                }

                SetValue(currValue_);
            }
        }

        /// <summary>
        /// Coroutines stop when the object deactivates, so a count cut short is finished here by
        /// jumping to the target.
        /// </summary>
        private void OnEnable()
        {
            if (currValue_ != targetValue_)
            {
                currValue_ = targetValue_;
                SetValue(currValue_);
            }
        }
    }
}
