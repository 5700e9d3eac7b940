/*
 * Each LateUpdate, places this object at a fixed local position, rotation and scale relative to
 * TargetTransform, then moves it back under its original parent without changing that world pose.
 */
using UnityEngine;

namespace Lanvevan
{
    public class TransformFollower : MonoBehaviour
    {
        public Transform TargetTransform;
        public Vector3 localPosition;
        public Vector3 localEulerAngles;
        public Vector3 localScale;

        private Transform parent_;

        private void Awake()
        {
            parent_ = transform.parent;
        }
        public void LateUpdate()
        {
            if (TargetTransform == null)
            {
                return;
            }

            // Parenting to the target for a moment means the local values are applied in the
            // target's space. SetParent with worldPositionStays true then keeps that world pose
            // under parent_.
            transform.SetParent(TargetTransform);
            transform.localPosition = localPosition;
            transform.localEulerAngles = localEulerAngles;
            transform.localScale = localScale;
            transform.SetParent(parent_, true);
        }
    }
}
