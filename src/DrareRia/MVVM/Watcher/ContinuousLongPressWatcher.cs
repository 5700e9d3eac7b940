/*
 * Fires Callback repeatedly while a pointer is held on the object. Pointer-down records the start
 * time. Update waits until the press has lasted more than durationThreshold seconds, then switches
 * to a repeating phase that invokes Callback about every pressThreshold seconds. Pointer-up or
 * exit clears both flags, which ends either phase.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;

namespace DrareRia.MVVM.Watcher
{
    [DisallowMultipleComponent]
    public class ContinuousLongPressWatcher : ViewWatcher, IPointerDownHandler, INotifyUnityAction, IPointerUpHandler, IPointerExitHandler
    {
        [Tooltip("How long must pointer be down on this object to trigger a long press")]
        public float durationThreshold = 1.0f;
        /// <summary>
        /// Seconds between repeated invocations once the repeating phase has started.
        /// </summary>
        public float pressThreshold = 0.5f;
        bool startTrigger = false;
        private bool isPointerDown;
        private float timePressStarted;
        public Action Callback { get; set; }
        void Update()
        {
            if (startTrigger)
            {
                if (Time.time - timePressStarted > pressThreshold)
                {
                    Callback?.Invoke();
                    // Resetting the timestamp spaces the calls apart. With the defaults, a press
                    // at t=0 switches phases just after t=1.0. The timestamp still holds 0, so the
                    // first callback fires on the very next frame, and later ones follow about
                    // every 0.5 s.
                    timePressStarted = Time.time;
                }
            }
            else
            {
                if (isPointerDown)
                {
                    if (Time.time - timePressStarted > durationThreshold)
                    {
                        startTrigger = true;
                    }
                }
            }
        }
        public void OnPointerDown(PointerEventData eventData)
        {
            timePressStarted = Time.time;
            isPointerDown = true;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            isPointerDown = false;
            // Clearing both flags makes the next press wait the full durationThreshold again.
            startTrigger = false;
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            isPointerDown = false;
            startTrigger = false;
        }
    }
}
