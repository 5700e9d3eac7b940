// Stand-in for Lean Touch (Lean.Touch), as the game calls it: fingers, the OnFingerTap event, the
// LeanGesture statics, LeanFingerFilter, LeanScreenDepth and GetDampenFactor. A LeanTouch component in
// the scene reads the stand-in's Input each frame (each touch is a finger; without touches the mouse
// is finger -1 while its left button is held) and keeps LeanTouch.Fingers with their current, last and
// start screen positions; a finger over a raycast target of the EventSystem is over the GUI. A test or
// the player may also raise a tap with the stand-in-only LeanTouch.Tap.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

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
        public Vector2 ScaledDelta => ScreenDelta * LeanTouch.ScalingFactor;

        public Vector3 GetWorldPosition(float distance, Camera camera = null)
        {
            camera = camera != null ? camera : Camera.main;
            return camera != null ? camera.ScreenToWorldPoint(new Vector3(ScreenPosition.x, ScreenPosition.y, distance)) : default;
        }

        public Vector3 GetLastWorldPosition(float distance, Camera camera = null)
        {
            camera = camera != null ? camera : Camera.main;
            return camera != null ? camera.ScreenToWorldPoint(new Vector3(LastScreenPosition.x, LastScreenPosition.y, distance)) : default;
        }
    }

    public class LeanTouch : MonoBehaviour
    {
        public static event Action<LeanFinger> OnFingerTap;
        public static readonly List<LeanFinger> Fingers = new List<LeanFinger>();
        /// <summary>Screen pixels to scaled units: 1 here (no device DPI).</summary>
        public static float ScalingFactor => 1;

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

        /// <summary>The share of a remaining change to apply this frame: 1 for a negative dampening (at once),
        /// else 1 - e^(-dampening * deltaTime).</summary>
        public static float GetDampenFactor(float dampening, float deltaTime)
        {
            if (dampening < 0.0f) return 1.0f;
            return 1.0f - (float)System.Math.Exp(-dampening * deltaTime);
        }

        static bool OverGui(Vector2 position)
        {
            var es = EventSystem.current;
            if (es == null) return false;
            var results = new List<RaycastResult>();
            es.RaycastAll(new PointerEventData(es) { position = position }, results);
            return results.Count > 0;
        }

        protected virtual void OnDisable() => Fingers.Clear();

        /// <summary>
        /// Lean Touch keeps a released finger for one more frame with Set false and raises
        /// OnFingerTap when a finger lifts soon after touching down. This Update behaves
        /// differently: it drops a finger in the same frame it ends, never clears Set and raises no
        /// event, so taps come only from LeanTouch.Tap.
        /// </summary>
        protected virtual void Update()
        {
            var now = new Dictionary<int, Vector2>();
            if (Input.touchCount > 0)
            {
                foreach (var t in Input.touches)
                    if (t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled) now[t.fingerId] = t.position;
            }
            else if (Input.GetMouseButton(0)) now[-1] = Input.mousePosition;

            Fingers.RemoveAll(f => !now.ContainsKey(f.Index));
            foreach (var f in Fingers) { f.LastScreenPosition = f.ScreenPosition; f.Age += Time.unscaledDeltaTime; f.Tap = false; }
            foreach (var kv in now)
            {
                var f = Fingers.FirstOrDefault(x => x.Index == kv.Key);
                if (f == null)
                {
                    f = new LeanFinger { Index = kv.Key, StartScreenPosition = kv.Value, LastScreenPosition = kv.Value, Set = true };
                    f.StartedOverGui = OverGui(kv.Value);
                    Fingers.Add(f);
                }
                f.ScreenPosition = kv.Value;
                f.IsOverGui = OverGui(kv.Value);
            }
        }
    }

    /// <summary>Which fingers a component uses: all of LeanTouch's, or those added by hand.</summary>
    [Serializable]
    public class LeanFingerFilter
    {
        public enum FilterType { AllFingers, ManuallyAddedFingers }
        public FilterType Filter = FilterType.AllFingers;
        public bool IgnoreStartedOverGui = true;
        public int RequiredFingerCount;
        public GameObject RequiredSelectable;
        [NonSerialized] List<LeanFinger> fingers;

        LeanFingerFilter() { }
        public LeanFingerFilter(bool ignoreStartedOverGui) { IgnoreStartedOverGui = ignoreStartedOverGui; }
        /// <summary>
        /// This stub ignores requiredMouseButtons. Lean Touch keeps it to require held mouse
        /// buttons before the mouse finger counts.
        /// </summary>
        public LeanFingerFilter(FilterType filter, bool ignoreStartedOverGui, int requiredFingerCount, int requiredMouseButtons) : this(ignoreStartedOverGui)
        {
            Filter = filter;
            RequiredFingerCount = requiredFingerCount;
        }

        /// <summary>Notes the object whose selection the fingers would need (selection is not modelled here).</summary>
        public void UpdateRequiredSelectable(GameObject gameObject) { RequiredSelectable = gameObject; }

        public void AddFinger(LeanFinger finger)
        {
            if (fingers == null) fingers = new List<LeanFinger>();
            if (!fingers.Contains(finger)) fingers.Add(finger);
        }

        public void RemoveFinger(LeanFinger finger) => fingers?.Remove(finger);
        public void RemoveAllFingers() => fingers?.Clear();

        public List<LeanFinger> GetFingers(bool ignoreUpFingers = false)
        {
            IEnumerable<LeanFinger> source = Filter == FilterType.ManuallyAddedFingers ? (IEnumerable<LeanFinger>)fingers ?? new LeanFinger[0] : LeanTouch.Fingers;
            var list = source.Where(f => !(IgnoreStartedOverGui && f.StartedOverGui) && !(ignoreUpFingers && !f.Set)).ToList();
            if (RequiredFingerCount > 0 && list.Count != RequiredFingerCount) list.Clear();
            return list;
        }
    }

    /// <summary>Turns screen points into world points: at a fixed distance from the camera, or where the
    /// camera's ray meets the plane z = Distance (DepthIntercept).</summary>
    [Serializable]
    public struct LeanScreenDepth
    {
        /// <summary>
        /// Lean Touch's ConversionType has further kinds, such as physics raycasts and plane
        /// intercepts. This stub has only these two.
        /// </summary>
        public enum ConversionType { FixedDistance, DepthIntercept }
        public ConversionType Conversion;
        public Camera Camera;
        public float Distance;

        /// <summary>
        /// This stub ignores newLayers. Lean Touch stores it as the layer mask for its raycast
        /// conversions.
        /// </summary>
        public LeanScreenDepth(ConversionType newConversion, int newLayers = Physics.DefaultRaycastLayers, float newDistance = 0.0f)
        {
            Conversion = newConversion;
            Camera = null;
            Distance = newDistance;
        }

        /// <summary>
        /// This stub does not use gameObject or ignore, because neither of its two conversions
        /// needs them.
        /// </summary>
        public Vector3 Convert(Vector2 screenPoint, GameObject gameObject = null, Transform ignore = null)
        {
            var camera = Camera != null ? Camera : Camera.main;
            if (camera == null) return default;
            if (Conversion == ConversionType.FixedDistance)
                return camera.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, Distance));
            var ray = camera.ScreenPointToRay(screenPoint);
            if (Mathf.Approximately(ray.direction.z, 0)) return ray.origin;
            return ray.GetPoint((Distance - ray.origin.z) / ray.direction.z);
        }

        public Vector3 ConvertDelta(Vector2 lastScreenPoint, Vector2 screenPoint, GameObject gameObject = null, Transform ignore = null)
            => Convert(screenPoint, gameObject, ignore) - Convert(lastScreenPoint, gameObject, ignore);
    }

    /// <summary>Measures over a set of fingers (all of LeanTouch's by default); an empty set gives zero.</summary>
    public static class LeanGesture
    {
        static List<LeanFinger> All => LeanTouch.Fingers;

        static bool Center(List<LeanFinger> fingers, Func<LeanFinger, Vector2> pick, ref Vector2 center)
        {
            if (fingers == null || fingers.Count == 0) return false;
            var sum = Vector2.zero;
            foreach (var f in fingers) sum += pick(f);
            center = sum / fingers.Count;
            return true;
        }

        static bool Distance(List<LeanFinger> fingers, Func<LeanFinger, Vector2> pick, Vector2 center, ref float distance)
        {
            if (fingers == null || fingers.Count == 0) return false;
            float sum = 0;
            foreach (var f in fingers) sum += Vector2.Distance(pick(f), center);
            distance = sum / fingers.Count;
            return true;
        }

        public static Vector2 GetScreenCenter() => GetScreenCenter(All);
        public static Vector2 GetScreenCenter(List<LeanFinger> fingers) { var c = default(Vector2); TryGetScreenCenter(fingers, ref c); return c; }
        public static bool TryGetScreenCenter(List<LeanFinger> fingers, ref Vector2 center) => Center(fingers, f => f.ScreenPosition, ref center);

        public static Vector2 GetLastScreenCenter() => GetLastScreenCenter(All);
        public static Vector2 GetLastScreenCenter(List<LeanFinger> fingers) { var c = default(Vector2); TryGetLastScreenCenter(fingers, ref c); return c; }
        public static bool TryGetLastScreenCenter(List<LeanFinger> fingers, ref Vector2 center) => Center(fingers, f => f.LastScreenPosition, ref center);

        public static Vector2 GetStartScreenCenter() => GetStartScreenCenter(All);
        public static Vector2 GetStartScreenCenter(List<LeanFinger> fingers) { var c = default(Vector2); TryGetStartScreenCenter(fingers, ref c); return c; }
        public static bool TryGetStartScreenCenter(List<LeanFinger> fingers, ref Vector2 center) => Center(fingers, f => f.StartScreenPosition, ref center);

        public static Vector2 GetScreenDelta() => GetScreenDelta(All);
        public static Vector2 GetScreenDelta(List<LeanFinger> fingers) { var d = default(Vector2); TryGetScreenDelta(fingers, ref d); return d; }
        public static bool TryGetScreenDelta(List<LeanFinger> fingers, ref Vector2 delta) => Center(fingers, f => f.ScreenDelta, ref delta);

        public static Vector2 GetScaledDelta() => GetScaledDelta(All);
        public static Vector2 GetScaledDelta(List<LeanFinger> fingers) { var d = default(Vector2); TryGetScaledDelta(fingers, ref d); return d; }
        public static bool TryGetScaledDelta(List<LeanFinger> fingers, ref Vector2 delta) => Center(fingers, f => f.ScaledDelta, ref delta);

        public static Vector3 GetWorldDelta(float distance, Camera camera = null) => GetWorldDelta(All, distance, camera);
        public static Vector3 GetWorldDelta(List<LeanFinger> fingers, float distance, Camera camera = null) { var d = default(Vector3); TryGetWorldDelta(fingers, distance, ref d, camera); return d; }
        public static bool TryGetWorldDelta(List<LeanFinger> fingers, float distance, ref Vector3 delta, Camera camera = null)
        {
            if (fingers == null || fingers.Count == 0) return false;
            var sum = Vector3.zero;
            foreach (var f in fingers) sum += f.GetWorldPosition(distance, camera) - f.GetLastWorldPosition(distance, camera);
            delta = sum / fingers.Count;
            return true;
        }

        public static float GetScreenDistance() => GetScreenDistance(All);
        public static float GetScreenDistance(List<LeanFinger> fingers) => GetScreenDistance(fingers, GetScreenCenter(fingers));
        public static float GetScreenDistance(List<LeanFinger> fingers, Vector2 center) { float d = 0; TryGetScreenDistance(fingers, center, ref d); return d; }
        public static bool TryGetScreenDistance(List<LeanFinger> fingers, Vector2 center, ref float distance) => Distance(fingers, f => f.ScreenPosition, center, ref distance);

        public static float GetScaledDistance() => GetScaledDistance(All);
        public static float GetScaledDistance(List<LeanFinger> fingers) => GetScaledDistance(fingers, GetScreenCenter(fingers));
        public static float GetScaledDistance(List<LeanFinger> fingers, Vector2 center) { float d = 0; TryGetScaledDistance(fingers, center, ref d); return d; }
        public static bool TryGetScaledDistance(List<LeanFinger> fingers, Vector2 center, ref float distance)
        {
            if (!TryGetScreenDistance(fingers, center, ref distance)) return false;
            distance *= LeanTouch.ScalingFactor;
            return true;
        }

        public static float GetLastScreenDistance() => GetLastScreenDistance(All);
        public static float GetLastScreenDistance(List<LeanFinger> fingers) => GetLastScreenDistance(fingers, GetLastScreenCenter(fingers));
        public static float GetLastScreenDistance(List<LeanFinger> fingers, Vector2 center) { float d = 0; TryGetLastScreenDistance(fingers, center, ref d); return d; }
        public static bool TryGetLastScreenDistance(List<LeanFinger> fingers, Vector2 center, ref float distance) => Distance(fingers, f => f.LastScreenPosition, center, ref distance);

        public static float GetLastScaledDistance() => GetLastScaledDistance(All);
        public static float GetLastScaledDistance(List<LeanFinger> fingers) => GetLastScaledDistance(fingers, GetLastScreenCenter(fingers));
        public static float GetLastScaledDistance(List<LeanFinger> fingers, Vector2 center) { float d = 0; TryGetLastScaledDistance(fingers, center, ref d); return d; }
        public static bool TryGetLastScaledDistance(List<LeanFinger> fingers, Vector2 center, ref float distance)
        {
            if (!TryGetLastScreenDistance(fingers, center, ref distance)) return false;
            distance *= LeanTouch.ScalingFactor;
            return true;
        }

        public static float GetStartScreenDistance() => GetStartScreenDistance(All);
        public static float GetStartScreenDistance(List<LeanFinger> fingers) => GetStartScreenDistance(fingers, GetStartScreenCenter(fingers));
        public static float GetStartScreenDistance(List<LeanFinger> fingers, Vector2 center) { float d = 0; TryGetStartScreenDistance(fingers, center, ref d); return d; }
        public static bool TryGetStartScreenDistance(List<LeanFinger> fingers, Vector2 center, ref float distance) => Distance(fingers, f => f.StartScreenPosition, center, ref distance);

        public static float GetStartScaledDistance() => GetStartScaledDistance(All);
        public static float GetStartScaledDistance(List<LeanFinger> fingers) => GetStartScaledDistance(fingers, GetStartScreenCenter(fingers));
        public static float GetStartScaledDistance(List<LeanFinger> fingers, Vector2 center) { float d = 0; TryGetStartScaledDistance(fingers, center, ref d); return d; }
        public static bool TryGetStartScaledDistance(List<LeanFinger> fingers, Vector2 center, ref float distance)
        {
            if (!TryGetStartScreenDistance(fingers, center, ref distance)) return false;
            distance *= LeanTouch.ScalingFactor;
            return true;
        }

        /// <summary>Last distance over current distance between the fingers and their centre (above 1 when they
        /// pinch in); with no spread, the mouse wheel scales it by wheelSensitivity.</summary>
        public static float GetPinchScale(float wheelSensitivity = 0.0f) => GetPinchScale(All, wheelSensitivity);
        public static float GetPinchScale(List<LeanFinger> fingers, float wheelSensitivity = 0.0f)
        {
            float scale = 1;
            TryGetPinchScale(fingers, GetScreenCenter(fingers), GetLastScreenCenter(fingers), ref scale, wheelSensitivity);
            return scale;
        }
        public static bool TryGetPinchScale(List<LeanFinger> fingers, Vector2 center, Vector2 lastCenter, ref float scale, float wheelSensitivity = 0.0f)
        {
            float distance = GetScreenDistance(fingers, center), lastDistance = GetLastScreenDistance(fingers, lastCenter);
            if (lastDistance > 0 && distance > 0) { scale = distance / lastDistance; return true; }
            float scroll = Input.mouseScrollDelta.y;
            if (wheelSensitivity != 0 && scroll != 0) { scale = scroll > 0 ? 1 - wheelSensitivity : 1 + wheelSensitivity; return true; }
            return false;
        }

        public static float GetPinchRatio(float wheelSensitivity = 0.0f) => GetPinchRatio(All, wheelSensitivity);
        public static float GetPinchRatio(List<LeanFinger> fingers, float wheelSensitivity = 0.0f)
        {
            float ratio = 1;
            TryGetPinchRatio(fingers, GetScreenCenter(fingers), GetLastScreenCenter(fingers), ref ratio, wheelSensitivity);
            return ratio;
        }
        public static bool TryGetPinchRatio(List<LeanFinger> fingers, Vector2 center, Vector2 lastCenter, ref float ratio, float wheelSensitivity = 0.0f)
        {
            float scale = 1;
            if (!TryGetPinchScale(fingers, center, lastCenter, ref scale, wheelSensitivity)) return false;
            ratio = 1 / scale;
            return true;
        }

        public static float GetTwistDegrees() => GetTwistDegrees(All);
        public static float GetTwistDegrees(List<LeanFinger> fingers) => GetTwistRadians(fingers) * Mathf.Rad2Deg;
        public static float GetTwistDegrees(List<LeanFinger> fingers, Vector2 center, Vector2 lastCenter) => GetTwistRadians(fingers, center, lastCenter) * Mathf.Rad2Deg;
        public static bool TryGetTwistDegrees(List<LeanFinger> fingers, Vector2 center, Vector2 lastCenter, ref float degrees)
        {
            float r = 0;
            if (!TryGetTwistRadians(fingers, center, lastCenter, ref r)) return false;
            degrees = r * Mathf.Rad2Deg;
            return true;
        }

        public static float GetTwistRadians() => GetTwistRadians(All);
        public static float GetTwistRadians(List<LeanFinger> fingers) => GetTwistRadians(fingers, GetScreenCenter(fingers), GetLastScreenCenter(fingers));
        public static float GetTwistRadians(List<LeanFinger> fingers, Vector2 center, Vector2 lastCenter) { float r = 0; TryGetTwistRadians(fingers, center, lastCenter, ref r); return r; }

        /// <summary>The mean turn of the fingers about their centre since the last frame (counter-clockwise positive).</summary>
        public static bool TryGetTwistRadians(List<LeanFinger> fingers, Vector2 center, Vector2 lastCenter, ref float radians)
        {
            if (fingers == null || fingers.Count < 2) return false;
            float sum = 0;
            foreach (var f in fingers)
            {
                var a = f.LastScreenPosition - lastCenter;
                var b = f.ScreenPosition - center;
                sum += Mathf.Atan2(a.x * b.y - a.y * b.x, a.x * b.x + a.y * b.y);
            }
            radians = sum / fingers.Count;
            return true;
        }
    }
}
