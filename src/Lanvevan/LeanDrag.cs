using UnityEngine;
using System;
using Lean.Touch;

namespace Lanvevan
{
    /// <summary>This component allows you to drag the current GameObject.</summary>
    [HelpURL("http://touch-docs.example/Documentation/LeanTouch#LeanDragCamera")]
    public class LeanDrag : MonoBehaviour
    {
        /// <summary>The camera the drag calculations will use.
        /// None = MainCamera.</summary>
        public LeanScreenDepth ScreenDepth = new LeanScreenDepth(LeanScreenDepth.ConversionType.DepthIntercept);

        /// <summary>The method used to find fingers to use with this component. See LeanFingerFilter documentation for more information.</summary>
        public LeanFingerFilter Use = new LeanFingerFilter(true);

        /// <summary>The movement speed will be multiplied by this.
        /// 
        /// -1 = Inverted Controls.</summary>
        [Tooltip("The movement speed will be multiplied by this.\n\n-1 = Inverted Controls.")]
        public float Sensitivity = 1.0f;

        /// <summary>If you want this component to change smoothly over time, then this allows you to control how quick the changes reach their target value.
        /// 
        /// -1 = Instantly change.
        /// 
        /// 1 = Slowly change.
        /// 
        /// 10 = Quickly change.</summary>
        [Tooltip("If you want this component to change smoothly over time, then this allows you to control how quick the changes reach their target value.\n\n-1 = Instantly change.\n\n1 = Slowly change.\n\n10 = Quickly change.")]
        public float Dampening = -1.0f;

        /// <summary>
        /// Fraction of this object's world movement applied to Layer2, giving a parallax layer.
        /// </summary>
        public float Sensitivity2;

        /// <summary>
        /// Local-position clamp as min in x and max in y for each axis.
        /// </summary>
        public Vector2 XRange;
        public Vector2 YRange;

        public Transform Layer2;

        [HideInInspector]
        [SerializeField]
        private Vector3 remainingDelta;

        protected virtual void Awake()
        {
            Use.UpdateRequiredSelectable(gameObject);
            // Requires an object at the path UI/Camera; Find returns null otherwise and
            // GetComponent throws.
            ScreenDepth.Camera = UnityEngine.GameObject.Find("UI/Camera").GetComponent<UnityEngine.Camera>();
        }
        public void AddFinger(LeanFinger finger) { Use.AddFinger(finger); }
        public void RemoveFinger(LeanFinger finger) { Use.RemoveFinger(finger); }
        public void RemoveAllFingers() { Use.RemoveAllFingers(); }

        protected virtual void LateUpdate()
        {
            var fingers = Use.GetFingers(false);

            var oldScreenPoint = LeanGesture.GetLastScreenCenter(fingers);
            var newScreenPoint = LeanGesture.GetScreenCenter(fingers);

            var worldDelta = ScreenDepth.ConvertDelta(oldScreenPoint, newScreenPoint, gameObject);

            var oldLocalPosition = transform.localPosition;
            var oldWorldPosition = transform.position;

            // Subtracting the delta moves the object against the finger, so content pans the way a
            // camera drag would.
            transform.position -= worldDelta * Sensitivity;

            // The move is converted to local space and piled into remainingDelta, so dampening can
            // release it over several frames.
            remainingDelta += transform.localPosition - oldLocalPosition;

            var dampenFactor = LeanTouch.GetDampenFactor(Dampening, Time.deltaTime);
            var newRemainingDelta = Vector3.Lerp(remainingDelta, Vector3.zero, dampenFactor);

            // Applies only the share released this frame; with Dampening -1 the factor is 1 and
            // the whole delta applies at once.
            transform.localPosition = oldLocalPosition + remainingDelta - newRemainingDelta;
            var pos = transform.localPosition;
            // Clamping happens after dampening, so remainingDelta can still hold movement that the
            // bounds block.
            transform.localPosition = new Vector3(Math.Min(XRange.y, Math.Max(XRange.x, pos.x)), Math.Min(YRange.y, Math.Max(YRange.x, pos.y)), pos.z);

            if (Layer2 != null)
            {
                // Taken after the clamp, so Layer2 stops together with this object at the edges.
                var delta = transform.position - oldWorldPosition;
                Layer2.transform.position += delta * Sensitivity2;
            }

            // Stored last so the next frame keeps dampening what is still left.
            remainingDelta = newRemainingDelta;
        }
    }
}
