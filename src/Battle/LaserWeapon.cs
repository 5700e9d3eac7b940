/*
 * Fires a chain laser. StartFire builds a chain from the muzzle to the target, then through up to
 * attr.bounceCount further units, each found within bounceRange of the previous link and not
 * already hit, and deals all the damage at once. Each link gets a pooled beam renderer, hidden
 * until Fire stretches it between the link's two ends on every frame of the fire. StopFire returns
 * the beams to the pool and clears the chain. LaserConnector follows a live unit and keeps its
 * last known position once the unit is dead or absent.
 */
using System.Collections.Generic;
using UnityEngine;


namespace Battle
{
    public class LaserWeapon : RayWeapon
    {
        [Tooltip("弹射后的子弹")]
        public string bullet2;
        public float bounceRange = 5f; //弹射范围
        public float bounceDamageRate = 0.5f; //弹射伤害比例
        protected List<Laser> lasers = new List<Laser>();
        /// <summary>
        /// Units already in the chain, in hit order. Index 0 is the main target, and the list also
        /// serves as the exclusion list for the bounce search.
        /// </summary>
        protected List<UnitId> targets = new List<UnitId>();

        public override bool IsStateValid()
        {
            // Fire rate is scaled by the host's speed; a fireRate of 2 with speed 2 allows a shot
            // every second.
            return (Time.time - lastFireTime) >= weaponAttr.fireRate / attr.speed;
        }

        protected virtual void AddLaser(LaserConnector start, LaserConnector end, bool first = true)
        {
            var laser = new Laser()
            {
                start = start,
                end = end,
            };
            lasers.Add(laser);
            string id = bullet;
            // The first link uses bullet, and every bounce link uses bullet2.
            if (!first)
            {
                id = bullet2;
            }
            EzPool.TrySpawn(id, Vector3.zero, o =>
            {
                // Kept inactive until Fire sets its length and position.
                o.SetActive(false);
                laser.bulletPsr = o.GetComponent<ParticleSystemRenderer>();
            }, true);
            var startPosition = start.GetPosition();
            var endPosition = end.GetPosition();
            targets.Add(end.unitId);
        }

        protected virtual void StartSetLayer()
        {
            lasers.Clear();
            targets.Clear();
            var start = new LaserConnector()
            {
                position = outters[0].transform.position,
            };
            var end = new LaserConnector()
            {
                unitId = target,
            };
            //第一个攻击目标，只有两端发光，中间不发光
            AddLaser(start, end, true);
            //查找弹射
            for (int i = 0; i < attr.bounceCount; i++)
            {
                // Each bounce starts at the unit where the previous link ended.
                start = end;
                //搜索弹跳的攻击目标
                UnitId find = UnitMgr.Instance.FindUnit(targetTeam,
                    targetTag, targetRule,
                    bounceRange, start.GetPosition(), targets);
                // The chain ends early when no fresh unit is in range.
                if (find == null)
                {
                    break;
                }
                end = new LaserConnector()
                {
                    unitId = find,
                };
                AddLaser(start, end, false);
            }
            //伤害
            for (int i = 0; i < targets.Count; i++)
            {
                var one = targets[i];
                // With damageRate 1 and the default bounceDamageRate of 0.5, the main target takes
                // the full attr.Damage and every bounced unit half of it; the reduction does not
                // compound along the chain.
                float rate = weaponAttr == null ? 1.0f : weaponAttr.damageRate;
                if (i > 0)
                {
                    //弹射伤害
                    rate *= bounceDamageRate;
                }
                BattleAgent.Instance.DamageTarget(host.UnitId, one, attr.Damage * rate);
                EzPool.TrySpawn(impact, one.unit.transform.position);
            }
            lastFireTime = Time.time;
            // Ammo is emptied after every chain.
            weaponAttr.ammo = 0;
        }

        public override void StartFire()
        {
            base.StartFire();
            StartSetLayer();
        }

        public override void Fire()
        {
            foreach (var one in lasers)
            {
                var start = one.start.GetPosition();
                var end = one.end.GetPosition();
                if (one.bulletPsr != null)
                {
                    one.bulletPsr.gameObject.SetActive(true);
                    // lengthScale is set to the link's length so the beam reaches exactly from
                    // start to end.
                    one.bulletPsr.lengthScale = Vector3.Distance(start, end);
                    one.bulletPsr.transform.position = start;
                    one.bulletPsr.transform.LookAt(one.end.GetPosition());
                }
            }

            if ((Time.time - lastStartFireTime) >= fireDuration)
            {
                StopFire();
            }
        }

        public override void StopFire()
        {
            // Clearing the chain here means a Fire call before the next StartFire draws nothing.
            isFiring = false;
            foreach (var one in lasers)
            {
                if (one.bulletPsr != null)
                {
                    EzPool.Despawn(one.bulletPsr.gameObject);
                }
            }
            lasers.Clear();
            targets.Clear();
        }

        public class LaserConnector
        {
            public UnitId unitId;
            public Vector3 position;
            public int depth;

            public Vector3 GetPosition()
            {
                // A dead unit, or a connector with no unit, returns the cached position.
                if (unitId == null || unitId.IsDead)
                {
                    return position;
                }
                var tr = unitId.unit.transform;
                // Aims at the box collider's center in world space when the unit has one,
                // otherwise at its transform, and caches the result for use after the unit dies.
                var bc = tr.GetComponent<BoxCollider>();
                if (bc == null)
                {
                    position = tr.transform.position;
                }
                else
                {
                    position = tr.TransformPoint(bc.center);
                }
                return position;
            }
        }

        protected class Laser
        {
            public LaserConnector start;
            public LaserConnector end;
            public ParticleSystemRenderer bulletPsr;
        }
    }
}
