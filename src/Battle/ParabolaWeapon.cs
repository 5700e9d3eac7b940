/*
 * A ranged weapon whose shells follow a quadratic Bezier arc, with the control point halfway
 * between start and target and raised by flyHeight.
 */
using System;
using UnityEngine;

namespace Battle
{
    public class ParabolaWeapon : RangeWeapon
    {
        [Tooltip("子弹飞行高度")]
        public float flyHeight = 0;

        [NonSerialized]
        public Vector3 targetPosition;

        protected override Type DefaultBulletType
        {
            get
            {
                return typeof(ParabolaProjectile);
            }
        }

        protected override Vector3 GetLaunchVelocity(Vector3 startPosition, Vector3 targetPosition)
        {
            // Stores the aim point in targetPosition for other code to read.
            this.targetPosition = targetPosition;
            var bc = (startPosition + targetPosition) * 0.5f + Vector3.up * flyHeight;
            // The curve is sampled at t = 0.01, so the result points along the arc's start; with
            // flyHeight 0 it points straight at the target.
            var bezierPoint = Util.GetBezierPoint(0.01f, startPosition, bc, targetPosition);
            var result = bezierPoint - startPosition;
            return result;
        }

        public void SetTarget(UnitTeam team)
        {
            targetTeam = team;
            // The bullet mask becomes Ground plus the given team's layer; any other team value
            // leaves the mask unchanged.
            if (team == UnitTeam.Enemy)
            {
                bulletLayerMask = LayerMask.GetMask("Ground") | LayerMask.GetMask("Enemy");
            }
            else if (team == UnitTeam.Friend)
            {
                bulletLayerMask = LayerMask.GetMask("Ground") | LayerMask.GetMask("Friend");
            }
        }

        public override void DamageTarget(UnitId unit)
        {
            base.DamageTarget(unit);
        }
    }
}
