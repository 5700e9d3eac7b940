using System;
using System.Collections;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// A span of game time for TimerMgr.LerpCalc.
    /// </summary>
    public class LocalTimer
    {
        public float seconds;
    }

    /// <summary>
    /// Runs timed callbacks on one object that it creates the first time Instance is read.
    /// </summary>
    public class TimerMgr : MonoBehaviour
    {
        private static TimerMgr instance;

        public static TimerMgr Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new GameObject("TimerMgr").AddComponent<TimerMgr>();
                }
                return instance;
            }
        }

        /// <summary>
        /// Over timer.seconds of game time calls onLerp each frame with the progress 0..1 (if
        /// given), then onComplete.
        /// </summary>
        public void LerpCalc(LocalTimer timer, Action<float> onLerp, Action onComplete)
        {
            StartCoroutine(Lerp(timer, onLerp, onComplete));
        }

        private IEnumerator Lerp(LocalTimer timer, Action<float> onLerp, Action onComplete)
        {
            float elapsed = 0;
            while (elapsed < timer.seconds)
            {
                onLerp?.Invoke(elapsed / timer.seconds);
                yield return null;
                elapsed += Time.deltaTime;
            }
            onLerp?.Invoke(1);
            onComplete?.Invoke();
        }
    }
}
