/*
 * Implements a skill weapon that, once the action frame of a firing window is reached, stuns the
 * opposing side's ground units that lie farthest from the world origin and raises how much damage
 * they take for a while. Fire is called repeatedly during the window. The fired flag allows only
 * one effect per window and is cleared when fireDuration elapses and StopFire runs. The first use
 * waits firstFireCd seconds from enabling instead of using the base fire-rate check. In PvP the
 * targets stay where they are; otherwise each one is warped near a fixed point after one second.
 */
using System.Collections.Generic;
using System.Linq;

using DG.Tweening;

using UnityEngine;
using UnityEngine.AI;

namespace Battle
{
    public class SatelliteTranferWeapon : Weapon
    {
        [Tooltip("扩散范围")]
        public float DiffusionRange = 30f;
        public float firstFireCd = 5f;

        bool first = true;

        private bool fired;
        /// <summary>
        /// Aiming always succeeds, so the weapon never waits to turn toward a target.
        /// </summary>
        public override bool Aim(Vector3 targetVector)
        {
            return true;
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            // Resetting first on every enable makes each reactivation wait firstFireCd again,
            // counted from the lastFireTime that the base OnEnable sets to the current time.
            this.first = true;
        }

        public override bool CanFire()
        {
            // Unlike the base CanFire, no target is looked up here; readiness depends only on
            // timing and the spawner mode.
            return this.IsStateValid() && Spawner.Instance.IsNotEditMode();
        }

        public override bool IsStateValid()
        {
            if (first)
            {

                // With firstFireCd 5 and an enable at time 10, this becomes true from time 15
                // onward.
                return Time.time - lastFireTime >= firstFireCd;
            }


            return base.IsStateValid();
        }

        public override void Fire()
        {
            // Clearing first switches later checks to the base fire-rate cooldown, which counts
            // from this lastFireTime and is refreshed on every Fire call in the window.
            this.first = false;
            lastFireTime = Time.time;
            if (Time.time - lastStartFireTime >= fireActionTime && !fired)
            {
                fired = true;
                var attrWeapon = (SatelliteTranferWeaponAttr)weaponAttr;

                // Targets come from the enemy list, switching to the friend list only in PvP when
                // this weapon targets the friendly team.
                var temp = UnitMgr.Instance.enemies;
                if (Spawner.Instance.IsPvp && targetTeam == UnitTeam.Friend)
                {
                    temp = UnitMgr.Instance.friends;
                }

                Dictionary<Unit, float> dict = new Dictionary<Unit, float>();
                Vector3 endPos = new Vector3(0f, 0f, 6f);
                foreach (var enemy in temp)
                {
                    // Null, dead and air-tagged units are skipped, so only ground units can be
                    // picked.
                    if (enemy == null || enemy.UnitId.IsDead || Util.HasTag(enemy.unitTag, UnitTag.Air))
                        continue;

                    Vector3 pos = enemy.transform.position;
                    // Distance is measured on the 2D projection from the world origin, not from
                    // the host.
                    float dis = Vector2.Distance(Vector2.zero, Util.ToVector2(enemy.transform.position));
                    dict.Add(enemy, dis);
                }
                // Units are ranked by that distance, farthest first, and at most unitCount of them
                // are taken; fewer candidates simply yield fewer targets.
                foreach (var kvp in dict.OrderByDescending(kvp => kvp.Value).Take(attrWeapon.unitCount).ToList())
                {
                    Unit targetEnemy = kvp.Key;
                    targetEnemy.RequireComponent<BuffMgr>().AddBuff(new BuffArgs()
                    {
                        type = BuffType.Stun,
                        duration = attrWeapon.dizzinessDuration,
                    }, null);
                    EzPool.TrySpawn("birthskill1", targetEnemy.transform.position, go => { }, true);
                    if (Spawner.Instance.IsPvp)
                    {
                        if (targetEnemy != null && !targetEnemy.UnitId.IsDead)
                        {
                            //vulnerable 增加的倍数
                            var attr = targetEnemy.GetComponent<Attr>();
                            // In PvP the vulnerability bonus is added at once and removed after
                            // the stun duration by a delayed callback that holds the same Attr
                            // reference.
                            attr.vulnerable += attrWeapon.damageRate;
                            Util.RunCoroutine(this, attrWeapon.dizzinessDuration, () =>
                            {
                                //对数值进行了减法操作
                                attr.vulnerable -= attrWeapon.damageRate;

                            });

                        }
                    }
                    else
                    {
                        // Outside PvP the unit is moved after a one-second delay, and only if it
                        // is still alive at that point.
                        Util.RunCoroutine(this, 1f, () =>
                        {

                            if (targetEnemy != null && !targetEnemy.UnitId.IsDead)
                            {
                                var agent = targetEnemy.GetComponent<NavMeshAgent>();
                                Vector2 randomPos = Random.insideUnitCircle * 1.5f;
                                // The landing point is endPos plus a random XZ offset within
                                // radius 1.5; for example, offset (0.6, -1.0) gives (0.6, 0, 5.0).
                                Vector3 pos = endPos + new Vector3(randomPos.x, 0, randomPos.y);
                                agent.Warp(pos);
                                EzPool.TrySpawn("birthskill2", pos, go => { }, true);
                                //vulnerable 增加的倍数
                                var attr = targetEnemy.GetComponent<Attr>();
                                attr.vulnerable += attrWeapon.damageRate;
                                // The bonus lasts dizzinessDuration minus 0.5 seconds after the
                                // warp, so a 3-second stun gives 2.5 seconds.
                                Util.RunCoroutine(this, attrWeapon.dizzinessDuration - 0.5f, () =>
                                {
                                    //对数值进行了减法操作
                                    attr.vulnerable -= attrWeapon.damageRate;

                                });
                            }
                        });
                    }
                }
            }

            // When the window ends, fired is cleared so the next window can trigger the effect
            // again.
            if (Time.time - lastStartFireTime >= fireDuration)
            {
                StopFire();
                fired = false;
            }
        }
    }
}
