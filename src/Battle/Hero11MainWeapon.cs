/*
 * Ranged main weapon that, while the host carries the summon-bee tag, also launches bee
 * projectiles from random points around it, at most once every half second. Awake clears that tag
 * and caches the bee attribute component. Fire runs the base shot, then the bee burst. OnBulletHit
 * lets a force field absorb a hit. Otherwise it explodes over exploseRange through BombDa, or
 * damages the struck unit directly. Both paths use DamageUnit, which swaps in the bee damage for
 * bee projectiles and may stun non-boss targets.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    public class Hero11MainWeapon : RangeWeapon
    {
        /// <summary>
        /// Radius of the disc around the weapon that bee start points are drawn from.
        /// </summary>
        float radius = 3;
        /// <summary>
        /// Time of the last bee burst; Fire compares against it for the 0.5-second gap.
        /// </summary>
        float lastTime;
        private SunmonerBeeWeaponAttr sunmonerBeeWeaponAttr;
        /// <summary>
        /// Added to the weapon's height so that every bee in a burst starts at the same height.
        /// </summary>
        float heightOffset;


        protected override void Awake()
        {
            base.Awake();
            if (Util.HasTag(host.unitTag, UnitTag.Hero11SummonBee))
            {
                // The tag is removed at Awake, so bursts begin only after the tag is set again.
                Util.UnsetTag(ref host.unitTag, UnitTag.Hero11SummonBee);
            }
            lastTime = Time.time;
            sunmonerBeeWeaponAttr = host.GetComponentInChildren<SunmonerBeeWeaponAttr>();
        }


        public override void Fire()
        {
            base.Fire();
            if (Util.HasTag(host.unitTag, UnitTag.Hero11SummonBee))
            {
                if (Time.time - lastTime >= 0.5)
                {
                    lastTime = Time.time;

                    GenerateRandomPoints(sunmonerBeeWeaponAttr.beeCount);
                }
            }
        }

        void BombDa(Vector3 center, Projectile projectile, float? exploseRangeArg = null)
        {
            // A null argument falls back to the weapon attribute's explosion range.
            float exploseRange = exploseRangeArg == null ? weaponAttr.exploseRange : (float)exploseRangeArg;

            // The hurt list keeps a unit that has several colliders in the sphere from being
            // damaged more than once.
            int count = Physics.OverlapSphereNonAlloc(center, exploseRange, colliders, bulletLayerMask);
            List<Unit> hurt = new List<Unit>();
            for (int i = 0; i < count && i < colliders.Length; ++i)
            {
                Unit unit = colliders[i].GetComponentInParent<Unit>();
                if (unit != null && !hurt.Contains(unit) && Util.HasTag(unit.unitTag, targetTag))
                {
                    hurt.Add(unit);
                    DamageUnit(unit, projectile);
                }
            }
            CameraShakeTrigger shake = GetComponent<CameraShakeTrigger>();
            if (shake != null)
            {
                shake.Stomp(center);
            }
        }


        void DamageUnit(Unit unit, Projectile projectile)
        {
            // A positive damageRate scales the unit's damage; otherwise the flat weapon damage is
            // used, and either is then multiplied by attack. For example, damage 200, rate 1.5 and
            // attack 1.2 give 360.
            float damageValue = weaponAttr.damageRate > 0 ? attr.damage * weaponAttr.damageRate : weaponAttr.damage;
            damageValue *= attr.attack;
            // Bee projectiles ignore the computed value and deal the bee attribute's flat damage.
            if ((projectile as MissileProjectile).bulletName == "Hero11BeeBullet")
            {
                damageValue = sunmonerBeeWeaponAttr.damage;
            }
            BattleAgent.Instance.DamageTarget(host.UnitId, unit.UnitId, damageValue);
            // A stun needs stunning enabled, a positive duration, and a non-boss target that is
            // still alive after this hit.
            if (isStun && weaponAttr.stunDuration > 0 && !unit.unitTag.HasFlag(UnitTag.Boss) && !unit.UnitId.IsDead)
            {
                BuffMgr buff = unit.GetComponent<BuffMgr>();
                if (buff != null)
                {
                    buff.AddBuff(new BuffArgs() { duration = weaponAttr.stunDuration, type = BuffType.Stun }, host.UnitId);
                }
            }
        }

        public override void OnBulletHit(Projectile projectile, RaycastHit hit, Quaternion rotate)
        {
            float exploseRange = weaponAttr.exploseRange;
            Unit unit = hit.collider.gameObject.GetComponent<Unit>();
            bool breakShield = false;
            if (unit != null)
            {
                ForceField forceField = unit.GetComponent<ForceField>();
                if (forceField != null)
                {
                    forceField.OnHit(hit.point, bigWeapon);
                    // A force-field hit skips the explosion, the direct damage and the impact
                    // effect; only the camera shake still runs.
                    breakShield = true;
                }
            }
            if (exploseRange > 0 && !breakShield)
            {
                BombDa(hit.point, projectile);
            }
            else if (unit != null && (unit.unitTag & targetTag) != 0)
            {
                DamageUnit(unit, projectile);
            }
            if (!breakShield)
            {
                SpawnImpact(hit.point, rotate, unit == null);
            }
            CameraShakeTrigger shake = GetComponent<CameraShakeTrigger>();
            if (shake != null)
            {
                shake.Stomp(hit.point);
            }
        }

        /// <summary>
        /// Bullets are spawned only when a bullet name is set; otherwise the loop spawns nothing.
        /// </summary>
        private void GenerateRandomPoints(float numberOfPoints)
        {
            Vector3 center = transform.position;
            float fixedHeight = center.y + heightOffset;
            // 生成指定数量的随机坐标点

            for (int i = 0; i < numberOfPoints; i++)
            {
                Vector3 randomPoint = GetRandomPointAround(center, radius, fixedHeight);
                // Every bee uses the second outter only to compute its facing.
                var outter = outters[1];
                if (!string.IsNullOrEmpty(bullet))
                {
                    Vector3 offset;
                    float spread = weaponAttr.spread;
                    // Spread is divided by 100: a spread of 50 gives up to ±0.5 on each axis.
                    offset = spread > 0 ? new Vector3(Random.Range(-spread, spread), Random.Range(-spread, spread), Random.Range(-spread, spread)) / 100 : Vector3.zero;
                    Vector3 destination = (target.unit.GetPosition(GetSeed()) + offset);
                    // The velocity is computed from outter's position, not from the bee's start
                    // point, and only its direction is used here.
                    Vector3 velocity = GetLaunchVelocity(outter.transform.position, destination);
                    outter.forward = velocity.normalized;

                    Quaternion rot = Quaternion.LookRotation(outter.forward);
                    // Copied into a local so the spawn callback keeps this value even if the field
                    // is reassigned before the callback runs.
                    UnitId weaponTarget = target;
                    EzPool.TrySpawn(bullet, randomPoint, rot, null, (bulletGo) =>
                    {
                        MissileProjectile projectile = bulletGo.RequireComponent(bulletType) as MissileProjectile;
                        projectile.Init(this, weaponTarget);

                        // DamageUnit checks this name to apply bee damage.
                        projectile.bulletName = "Hero11BeeBullet";
                    }, true, PoolType.Effect);
                    EzPool.TrySpawn("swarm_fx1", randomPoint, rot, null, null, true, PoolType.Effect);
                }
            }
        }

        private Vector3 GetRandomPointAround(Vector3 center, float radius, float height)
        {
            // 随机生成角度和半径
            float angle = Random.Range(0f, Mathf.PI * 2f);
            // Picking the distance uniformly in [0, radius) puts more points near the centre than
            // an even spread over the disc would.
            float distance = Random.Range(0f, radius);

            // 计算新的坐标点，确保高度不变
            float x = center.x + distance * Mathf.Cos(angle);
            float z = center.z + distance * Mathf.Sin(angle);

            Vector3 randomPoint = new Vector3(x, height, z);
            return randomPoint;
        }
    }
}
