/*
 * Commander-only weapon. When its state is valid it counts as usable and always aimed, and
 * StartFire gives the host an Anger buff lasting duration seconds instead of shooting anything.
 */
using UnityEngine;

namespace Battle
{
    // 压制机炮
    public class Weapon125 : Weapon
    {
        public float duration;

        /// <summary>
        /// 该武器状态是否可用
        /// </summary>
        /// <returns>该武器是否可用[是否可攻击]</returns>
        public override bool IsStateValid()
        {
            if (!attr.specCommander)
            {
                return false;
            }

            return base.IsStateValid();
        }

        public override bool CanUse(float alertRange1, float alertRange2)
        {
            return IsStateValid();
        }

        public override bool Aim(Vector3 targetVector)
        {
            return true;
        }

        public override void StartFire()
        {
            base.StartFire();
            // This marks the start of the cooldown that base.IsStateValid presumably checks.
            lastFireTime = Time.time;
            host.RequireComponent<BuffMgr>().AddBuff(new BuffArgs
            {
                type = BuffType.Anger,
                duration = duration,
            }, host.UnitId, false);
        }
    }
}
