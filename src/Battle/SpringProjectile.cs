/*
 * Chains between targets. Fly moves the projectile straight toward the current target's aim point,
 * and when a frame's step reaches it, reports a hit to the weapon. It then looks for the next unit
 * within weapon range of that point, passing in the list of units already hit, until jumpCount
 * runs out or no unit is found.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    public class SpringProjectile : Projectile
    {
        private int jumpCount;
        private Vector3 targetPosition;

        private List<UnitId> targets = new List<UnitId>();

        /// <summary>
        /// This is a separate overload from the base Init; callers need this one to set jumpCount,
        /// and target must be non-null.
        /// </summary>
        public void Init(RangeWeapon weapon, UnitId target, int jumpCount)
        {
            base.Init(weapon, target);
            targetPosition = target.unit.GetPosition(weapon.GetSeed());
            this.jumpCount = jumpCount;
            targets.Clear();
            targets.Add(target);
        }

        protected override void Fly()
        {
            //目标死亡
            if (!target.IsDead) targetPosition = target.unit.GetPosition(weapon.GetSeed());

            var distance = weapon.weaponAttr.bulletSpeed * Time.deltaTime;
            // A hit is taken when this frame's step would reach the point, e.g. speed 20 at 0.05
            // seconds steps 1 unit, so a target 0.8 away is hit without overshooting.
            if (distance >= Vector3.Distance(targetPosition, transform.position))
            {
                weapon.OnBulletHit(this, targetPosition, target);
                jumpCount -= 1;

                if (jumpCount <= 0)
                {
                    DespawnSelf();
                    enabled = false;
                    return;
                }

                //跳向下一个目标
                target = UnitMgr.Instance.FindUnit(
                    weapon.targetTeam,
                    targetTag,
                    excludeTargetTag,
                    weapon.targetRule,
                    weapon.weaponAttr.range,
                    targetPosition,
                    targets);

                if (target == null)
                {
                    DespawnSelf();
                    enabled = false;
                    return;
                }

                targets.Add(target);
            }
            else
            {
                transform.Translate((targetPosition - transform.position).normalized * distance, Space.World);
            }
        }

        /// <summary>
        /// No raycast here: hits come only from reaching the target in Fly.
        /// </summary>
        protected override void Update()
        {
            timer += Time.deltaTime;

            if (timer >= lifeTime)
            {
                DespawnSelf();
                enabled = false;
                return;
            }

            Fly();
        }
    }
}
