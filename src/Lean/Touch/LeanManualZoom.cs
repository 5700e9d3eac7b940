/*
 * Collects zoom requests into a pending delta and lets Update apply them gradually to a camera's
 * field of view. Each frame it moves part of the pending amount, set by Dampening, into the field
 * of view, then clamps the result between minZoom and maxZoom. Any excess lost to the clamp is not
 * kept.
 */
using UnityEngine;

namespace Lean.Touch
{
    [HelpURL("http://docs.example/Documentation/LeanTouchPlus#LeanManualZoom")]
    [AddComponentMenu("Lean/Touch/Lean Manual Zoom")]
    public class LeanManualZoom : MonoBehaviour
    {
        [Tooltip("If you want this component to work on a different GameObject, then specify it here. This can be used to improve organization if your GameObject already has many components.")]
        public Camera Target;

        [Tooltip("The first translation direction, used when calling TranslateA or TranslateAB.")]
        public float DirectionA = 1f;

        [Tooltip("The first second direction, used when calling TranslateB or TranslateAB.")]
        public float DirectionB = -1f;

        [Space]

        [Tooltip("The translation distance is multiplied by this.\n\n1 = Normal distance.\n\n2 = Double distance.")]
        public float Multiplier = 1f;

        [Tooltip("If you want this component to change smoothly over time, then this allows you to control how quick the changes reach their target value.\n\n-1 = Instantly change.\n\n1 = Slowly change.\n\n10 = Quickly change.")]
        public float Dampening = 10.0f;

        [Tooltip("If you enable this then the translation will be multiplied by Time.deltaTime. This allows you to maintain framerate independent movement.")]
        public bool ScaleByTime;
        public float minZoom = 31;
        public float maxZoom = 83;
        [HideInInspector]
        [SerializeField]
        private float remainingDelta;

        public void ZoomA(float magnitude)
        {
            Zoom(DirectionA * magnitude);
        }

        public void ZoomB(float magnitude)
        {
            Zoom(DirectionB * magnitude);
        }

        public void ZoomAB(Vector2 magnitude)
        {
            // With the default directions this is x minus y.
            Zoom(DirectionA * magnitude.x + DirectionB * magnitude.y);
        }

        public void Zoom(float value)
        {
            if (ScaleByTime)
            {
                value *= Time.deltaTime;
            }

            remainingDelta += value * Multiplier;
        }
        
        /// <summary>
        /// Eases the pending delta toward zero and applies the part removed. For example, with 10
        /// pending and a factor of 0.2, newDelta is 8 and the field of view grows by 2.
        /// </summary>
        protected virtual void Update()
        {
            var factor     = LeanTouch.GetDampenFactor(Dampening, Time.deltaTime);
            var newDelta   = Mathf.Lerp(remainingDelta, 0.0f, factor);

            SetZoom(Target.fieldOfView + remainingDelta - newDelta);

            remainingDelta = newDelta;
        }
        private void SetZoom(float value)
        {
            Target.fieldOfView = Mathf.Clamp(value, minZoom, maxZoom);
        }
    }
}
