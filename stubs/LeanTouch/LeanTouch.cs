// Stand-in for Lean Touch (Lean.Touch), as AimTarget calls it: the OnFingerTap event and the
// finger's ScreenPosition and IsOverGui. No device is read: a test or the player raises a tap with
// the stand-in-only LeanTouch.Tap.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Lean.Touch
{
    public class LeanFinger
    {
        public int Index;
        public Vector2 ScreenPosition, StartScreenPosition, LastScreenPosition;
        public bool IsOverGui, StartedOverGui, Set, Tap;
        public int TapCount;
        public float Age;
        public Vector2 ScreenDelta => ScreenPosition - LastScreenPosition;
    }

    public class LeanTouch : MonoBehaviour
    {
        public static event Action<LeanFinger> OnFingerTap;
        public static readonly List<LeanFinger> Fingers = new List<LeanFinger>();

        /// <summary>Stand-in only: a finger taps the screen point, raising OnFingerTap.</summary>
        public static LeanFinger Tap(Vector2 screenPosition, bool overGui = false)
        {
            var f = new LeanFinger
            {
                ScreenPosition = screenPosition, StartScreenPosition = screenPosition, LastScreenPosition = screenPosition,
                IsOverGui = overGui, StartedOverGui = overGui, Tap = true, TapCount = 1,
            };
            OnFingerTap?.Invoke(f);
            return f;
        }
    }
}
