/*
 * Implements a hero skill that, once the wind-up time has passed, waits 1.5 seconds and then
 * damages and stuns each living opposing unit that has a Health component and lies within the
 * attribute's radius of the host. The base Weapon drives it. StartFire resets the one-shot flag,
 * repeated Fire calls deliver the scream once per cast and call StopFire after fireDuration, and
 * CanFire gates casting. The first cast after enabling waits firstFireCd seconds, measured from
 * lastFireTime, instead of using the base cooldown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

namespace Battle
{
    public class Hero11QueenScream : Weapon
    {
        [Tooltip("女王尖嘯定身時間")]
        public float QueenScreamStun = 2f;
        private bool fired;
        [System.NonSerialized] private float damage;


        public override bool Aim(Vector3 targetVector)
        {
            return true;
        }

        protected override void Awake()
        {
            base.Awake();
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            // Re-arming the first flag here makes each re-enable wait firstFireCd again before the
            // first cast.
            first = true;
        }


        public override void StartFire()
        {
            base.StartFire();
            fired = false;
        }

        public override bool CanUse(float alertRange1, float alertRange2)
        {
            return CanFire();
        }

        public override bool CanFire()
        {
            return IsStateValid() && Spawner.Instance.IsNotEditMode();
        }

        public override bool IsStateValid()
        {
            // Until the first Fire, readiness depends only on the time elapsed since lastFireTime;
            // e.g. firstFireCd 5 and lastFireTime 10 make the skill usable from 15 s onward.
            if (first) return Time.time - lastFireTime >= firstFireCd;
            return base.IsStateValid();
        }

        public float firstFireCd = 5;
        private bool first = true;

        public override void Fire()
        {
            first = false;
            // lastFireTime is refreshed on every Fire call, not only when the scream lands.
            lastFireTime = Time.time;
            // The fired flag limits the scream to one delivery per StartFire, even though Fire
            // keeps being called until fireDuration.
            if (Time.time - lastStartFireTime >= fireActionTime && !fired)
            {
                fired = true;
                QueenScreamWeaponAttr queenScreamWeaponAttr = (QueenScreamWeaponAttr)weaponAttr;
                damage = queenScreamWeaponAttr.damage;
                // 延迟执行
                Util.RunCoroutine(this, 1.5f, () =>
                {
                    List<Unit> targets = UnitMgr.Instance.enemies;
                    // In PvP an enemy-team host uses the friends list instead, so an enemy-team
                    // caster hits the units in that list.
                    if (Spawner.Instance.IsPvp && host.unitTeam == UnitTeam.Enemy)
                    {
                        targets = UnitMgr.Instance.friends;
                    }
                    for (int i = 0; i < targets.Count; i++)
                    {
                        Unit enemy = targets[i];
                        // The range test compares the 2D projections of both positions, made by
                        // Util.ToVector2, against rangeRadius, using positions read when the delay
                        // ends.
                        if (!enemy.UnitId.IsDead && enemy != null &&  enemy.GetComponent<Health>() !=null && Vector2.Distance(Util.ToVector2(host.transform.position), Util.ToVector2(enemy.transform.position)) <= queenScreamWeaponAttr.rangeRadius)
                        {
                            BattleAgent.Instance.DamageTarget(host.UnitId, enemy.UnitId, damage);
                            // 定身
                            var buffMgr = enemy.GetComponent<BuffMgr>();
                            if (buffMgr != null)
                            {
                                // The stun lasts QueenScreamStun seconds and is credited to the
                                // host; units without a BuffMgr take the damage but are not
                                // stunned.
                                buffMgr.AddBuff(new BuffArgs { duration = QueenScreamStun, type = BuffType.Stun }, host.UnitId);
                            }
                        }
                    }
                });
            }
            if (Time.time - lastStartFireTime >= fireDuration)
            {
                StopFire();
            }
        }
    }
}
