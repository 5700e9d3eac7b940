/*
 * Static helpers shared by battle code, with no state of their own. They cover ground-plane
 * vectors, bit-flag unit tags, layer masks, hierarchy search and layers, a ballistic launch
 * vector, a quadratic Bezier and UI-to-UI position conversion. The rest are delayed actions run as
 * coroutines, screen rects of UI elements, point-in-quad tests on the x-z plane and post-process
 * settings lookup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

namespace Battle
{
    public static class Util
    {
        /// <summary>
        /// Keeps x and z and drops height, so the result lives on the ground plane.
        /// </summary>
        public static Vector2 ToVector2(this Vector3 v)
        {
            return new Vector2(v.x, v.z);
        }

        /// <summary>
        /// On a miss this returns the default RaycastHit, whose collider is null, so callers must
        /// check hit.collider rather than a bool.
        /// </summary>
        public static RaycastHit Raycast(Ray ray, float dist, int layerMask)
        {
            Physics.Raycast(ray, out var hit, dist, layerMask);
            return hit;
        }

        /// <summary>
        /// True when any bit of unitTag is set in v, not only when all are.
        /// </summary>
        public static bool HasTag(this UnitTag v, UnitTag unitTag)
        {
            return (v & unitTag) != 0;
        }

        public static bool IsTag(UnitTag v, UnitTag unitTag)
        {
            return (v & unitTag) != 0;
        }

        /// <summary>
        /// A ref extension, so it changes the caller's variable in place; the same holds for
        /// UnsetTag and ToggleTag.
        /// </summary>
        public static void SetTag(this ref UnitTag v, UnitTag unitTag)
        {
            v |= unitTag;
        }

        public static void UnsetTag(this ref UnitTag v, UnitTag unitTag)
        {
            v &= ~unitTag;
        }

        public static void ToggleTag(this ref UnitTag v, UnitTag unitTag)
        {
            v ^= unitTag;
        }

        /// <summary>
        /// Sets or clears setTag in tag according to set.
        /// </summary>
        public static void SetUnitTag(ref UnitTag tag, UnitTag setTag, bool set)
        {
            if (set)
            {
                SetTag(ref tag, setTag);
            }
            else
            {
                UnsetTag(ref tag, setTag);
            }
        }

        /// <summary>
        /// The OR adds nothing only when the layer's bit is already in the mask. C# masks an int
        /// shift count to five bits, so layer 32 tests layer 0.
        /// </summary>
        public static bool Contains(this LayerMask mask, int layer)
        {
            return mask == (mask | (1 << layer));
        }
        
        /// <summary>
        /// Searches the root and all descendants, inactive ones included, and returns the first
        /// transform whose name matches exactly, or null.
        /// </summary>
        public static GameObject FindObject(this GameObject root, string name){
            var list = root.GetComponentsInChildren<Transform>(true);
            foreach ( var item in list) {
                if (item.name == name) {
                    return item.gameObject;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns a velocity of length launchSpeed aimed at the target along the ground plane,
        /// pitched by an angle solved from a quadratic. Here a = 1, b = gravity·X/(2·speed²) and c2
        /// = b − Y/X, where X is ground distance and Y is height gain. With a positive
        /// discriminant, highArc picks the root with −√ and otherwise +√, and the angle is
        /// atan(root/(2b)). Otherwise rad stays 0 and the shot is fired flat at full speed.
        /// </summary>
        public static Vector3 CalalateLaunchVector(Vector3 startPostion, Vector3 targetPosition, float gravity,
            float launchSpeed, bool highArc)
        {
            Vector2 startPos2d = new Vector2(startPostion.x, startPostion.z);
            Vector2 targetPos2d = new Vector2(targetPosition.x, targetPosition.z);
            float XdistanceBetweenPoints = (targetPos2d - startPos2d).magnitude;
            float Xdistance = XdistanceBetweenPoints;
            float Ydistance = targetPosition.y - startPostion.y;
            float gX = gravity * Xdistance;
            float coefficient = (gX / (2 * launchSpeed * launchSpeed));
            const int a = 1;
            float b = coefficient;
            float c2 = coefficient - (Ydistance / Xdistance);
            float b2_2ac4 = a * a - 4 * b * c2;
            float rad = 0; //自动俯仰角

            if(b2_2ac4 > 0)
            {
                float heightSign = highArc ? -1 : 1;
                rad = (float)(Math.Atan((-a + Math.Sqrt(b2_2ac4) * heightSign) / (2 * b)) + ((Xdistance < 0) ? Math.PI : 0));
            }

            // The speed is split into a horizontal part along the ground direction, scaled by cos,
            // and a vertical part, scaled by sin.
            Vector2 xDirNormalized = (targetPos2d - startPos2d).normalized;
            var vx = xDirNormalized * (Mathf.Cos(rad) * launchSpeed);
            var vy = Mathf.Sin(rad) * launchSpeed;

            return new Vector3(vx.x, vy, vx.y);
        }

        /// <summary>
        /// Quadratic Bezier: t = 0 gives start and t = 1 gives end, and t = 0.5 gives 0.25·start +
        /// 0.5·center + 0.25·end.
        /// </summary>
        public static Vector3 GetBezierPoint(float t, Vector3 start, Vector3 center, Vector3 end)
        {
            return (1 - t) * (1 - t) * start + 2 * t * (1 - t) * center + t * t * end;
        }

        /// <summary>
        /// Maps the position of from into the anchoredPosition space of to, passing through screen
        /// space. The null camera arguments fit overlay canvases, where screen and world UI
        /// coordinates coincide.
        /// </summary>
        public static Vector2 SwitchToRectTransform(RectTransform from, RectTransform to)
        {
            Vector2 localPoint;
            var fromPivotDerivedOffset = new Vector2(from.rect.width * from.pivot.x + from.rect.xMin,
                from.rect.height * from.pivot.y + from.rect.yMin);
            var screenP = RectTransformUtility.WorldToScreenPoint(null, from.position); //返回 世界空间中的位置的点在一个屏幕空间
            screenP += fromPivotDerivedOffset;
            //屏幕空间中的点 转化为 UGUI屏幕坐标
            RectTransformUtility.ScreenPointToLocalPointInRectangle(to, screenP, null,
                out localPoint); //转换screenPoint到transform的本地空间如果平面是包含在矩形transform。

            var toPivotDerivedOffset = new Vector2(to.rect.width * to.pivot.x + to.rect.xMin,
                to.rect.height * to.pivot.y + to.rect.yMin);
            return to.anchoredPosition + localPoint - toPivotDerivedOffset;
        }

        /// <summary>
        /// Applies the layer to go itself and every descendant, inactive ones included.
        /// </summary>
        public static void SetChildrenLayer(this GameObject go, int layer)
        {
            var list = go.GetComponentsInChildren<Transform>(true);
            foreach (var item in list)
            {
                item.gameObject.layer = layer;
            }
        }

        /// <summary>
        /// Counts matching components on tr and its descendants, skipping inactive GameObjects.
        /// </summary>
        public static int GetComponentEnableCount(Transform tr, Type type)
        {
            var list = tr.GetComponentsInChildren(type, false);
            return list.Length;
        }

        /// <summary>
        /// The coroutine belongs to monoBehaviour, so destroying it or deactivating its object
        /// before the delay ends means action never runs. The delay uses scaled time.
        /// </summary>
        public static void RunCoroutine(this MonoBehaviour monoBehaviour, float delay, Action action)
        {
            monoBehaviour.StartCoroutine(RunCoroutineInner(delay, action));
        }

        static IEnumerator RunCoroutineInner(float delay, Action action)
        {
            yield return new WaitForSeconds(delay);
            action?.Invoke();
        }

        /// <summary>
        /// Ties invoke, a pending call started by behaviour.Invoke(action, delay), to the
        /// behaviour: it runs as the behaviour's own coroutine, which stops when the behaviour is
        /// destroyed or its object deactivated, so nothing more is needed here.
        /// </summary>
        public static void CancelInvokeWhenDestroyed(MonoBehaviour behaviour, Coroutine invoke)
        {
        }

        /// <summary>
        /// GetWorldCorners gives bottom-left, top-left, top-right and bottom-right, so corners 0
        /// and 2 span the rect in screen pixels. cutDecimals truncates each of those values toward
        /// zero.
        /// </summary>
        public static Rect RectTransformToScreenSpace(RectTransform transform, Camera cam, bool cutDecimals = false)
        {
            Vector3[] corners = new Vector3[4];
            Vector3[] screenCorners = new Vector3[4];

            transform.GetWorldCorners(corners);
            
            for (int i = 0; i < 4; i++)
            {
                screenCorners[i] = cam.WorldToScreenPoint(corners[i]);
                if (cutDecimals)
                {
                    screenCorners[i].x = (int)screenCorners[i].x;
                    screenCorners[i].y = (int)screenCorners[i].y;
                }
            }

            return new Rect(screenCorners[0].x, screenCorners[0].y, screenCorners[2].x - screenCorners[0].x, screenCorners[2].y - screenCorners[0].y);
        }

        /// <summary>
        /// The point counts as inside when it lies on the accepted side of every edge
        /// p1→p2→p3→p4→p1, so the corners must be given in a consistent winding. Points on an edge
        /// pass.
        /// </summary>
        public static bool CheckIsInRect(Vector3 p1, Vector3 p2, Vector3 p3, Vector3 p4, Vector3 p)
        {
            //point应该处于4个顶点的同一个方向，即左侧，以z值为基准
            if (!CheckPointRight(p1, p2, p))
                return false;
            if (!CheckPointRight(p2, p3, p))
                return false;
            if (!CheckPointRight(p3, p4, p))
                return false;
            if (!CheckPointRight(p4, p1, p))
                return false;
            return true;
        }

        /// <summary>
        /// Sign of a cross product in the x-z plane. For p1=(0,0), p2=(0,1) and p=(1,0.5) it gives
        /// 1·0.5 − 1·(−0.5) = 1, so true; a collinear point gives 0 and also passes.
        /// </summary>
        public static bool CheckPointRight(Vector3 p1, Vector3 p2, Vector3 p)
        {
            if ((p.x - p2.x) * (p.z - p1.z) - (p.x - p1.x) * (p.z - p2.z) >= 0) //右侧
                return true;
            return false;
        }

        /// <summary>
        /// Matches the exact runtime type only, so a subclass of type is not found; the first match
        /// wins.
        /// </summary>
        public static bool TryGetSettings(this PostProcessProfile postProcessProfile, Type type,
            out PostProcessEffectSettings outSetting)
        {
            outSetting = null;
            foreach (var setting in postProcessProfile.settings)
            {
                if (setting.GetType() == type)
                {
                    outSetting = setting;
                    return true;
                }
            }
            return false;
        }
    }
}
