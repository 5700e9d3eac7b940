/*
 * A chance-based crit shot that follows the host's main weapon. IsStateValid rolls at most once
 * per scaled reload period and latches success in isValid until Fire consumes it. CanUse prefers
 * the main weapon's current target when it is alive, visible and in range. Otherwise it searches
 * first around the host and then around the origin. Hits deal the host's Damage plus a flat
 * skill1Args[1].
 */
using UnityEngine;

namespace Battle
{
    public class Hero2CritWeapon : ParabolaWeapon
    {
        private HeroAttr heroAttr;

        private float lastCheckTime;
        private WeaponAttr mainWeaponAttr;

        /// <summary>
        /// Latches a successful roll so repeated checks before Fire keep returning true without
        /// rolling again.
        /// </summary>
        private bool isValid;

        protected override void Awake()
        {
            base.Awake();
            heroAttr = host.GetComponent<HeroAttr>();
            mainWeaponAttr = host.weapons[0].weaponAttr;
        }

        public override bool IsStateValid()
        {
            if (isValid)
            {
                return true;
            }

            // The roll period follows the main weapon's reload speed-up; for example, reloadTime 2
            // with the main weapon at 0.5 of its initial reload gives a 1 second gap.
            if (Time.time - lastCheckTime < weaponAttr.reloadTime * (mainWeaponAttr.reloadTime / mainWeaponAttr.initReloadTime))
            {
                return false;
            }

            lastCheckTime = Time.time;

            if (!base.IsStateValid())
            {
                return false;
            }

            // Integer Range(0, 100) yields 0 to 99, so skill1Args[0] of 0.25 passes on 0 to 24, a
            // 25% chance.
            if (UnityEngine.Random.Range(0, 100) >= heroAttr.skill1Args[0] * 100)
            {
                return false;
            }

            isValid = true;

            return true;
        }

        public override void Fire()
        {
            base.Fire();
            // Clearing the latch makes the next use need a fresh roll.
            isValid = false;
        }

        public override bool CanUse(float alertRange1, float alertRange2)
        {
            if (!IsStateValid())
            {
                return false;
            }
            target = host.weapons[0].target;
            if (target != null && !target.IsDead && !Util.HasTag(target.unit.unitTag, UnitTag.Invisible))
            {
                var position = Util.ToVector2(target.unit.transform.position);
                
                if (Vector2.Distance(position, Util.ToVector2(host.transform.position))
                    <= alertRange1)
                {
                    return true;
                }

                // The second range is measured from the world origin, not from the host.
                if (position.magnitude <= alertRange2)
                {
                    return true;
                }
            }

            // Falls back to a fresh search with the same two ranges, first around the host and
            // then around the origin.
            target = UnitMgr.Instance.FindUnit(targetTeam, targetTag, targetRule, alertRange1, host.transform.position);
            if (target != null)
            {
                return true;
            }

            target = UnitMgr.Instance.FindUnit(targetTeam, targetTag, targetRule, alertRange2, Vector3.zero);
            if (target != null)
            {
                return true;
            }

            return false;
        }

        public override void DamageTarget(UnitId unit)
        {
            Debug.Log($"crit {attr.Damage} + {heroAttr.skill1Args[1]}");
            BattleAgent.Instance.DamageTarget(host.UnitId, unit, attr.Damage + heroAttr.skill1Args[1]);
        }
    }
}
