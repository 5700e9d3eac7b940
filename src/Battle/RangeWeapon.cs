/*
 * Turret weapon that fires discrete projectiles and resolves their hits as direct damage, area
 * blasts or shield hits. Awake picks the projectile component type from bulletTypeStr. Fire()
 * checks the cooldowns and then calls Fire(Vector3), which spreads shots over the muzzles in turn,
 * spends ammo and spawns pooled bullets bound to this weapon. Projectiles call back into
 * OnBulletHit, which routes to Bomb or HitUnit and spawns impacts. Once ammo is used up, Update
 * counts reloadTime up, scaled by unit speed, and refills; StartReload may preset that counter to
 * give a quick combo reload.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Serialization;

namespace Battle
{
    /// <summary>
    /// 范围伤害武器
    /// </summary>
    public class RangeWeapon : Weapon, IBulletWeapon
    {
        /// <summary>
        /// Impact effect used instead of Impact when the hit counts as a miss: no Unit was struck,
        /// or the unit is already dead. If left empty, misses use Impact.
        /// </summary>
        public string missImpact;
        
        [Tooltip("子弹检测layer")]
        public LayerMask bulletLayerMask;
        
        /// <summary>
        /// Interface-facing access to bulletLayerMask, which Bomb uses to filter colliders in its
        /// blast sphere.
        /// </summary>
        public LayerMask BulletLayerMask
        {
            get
            {
                return bulletLayerMask;
            }
            set
            {
                bulletLayerMask = value;
            }
        }
        
        /// <summary>
        /// Bullets per Fire(Vector3) call, capped by the remaining ammo; ammo is still reduced by
        /// this full count.
        /// </summary>
        [Tooltip("每次发射子弹数量")]
        public int bulletCount = 1;
        
        [Tooltip("子弹")]
        public string bullet = "towerbullet1";
        
        [Tooltip("射线检查长度下限")]
        public float minRayLen = 0.2f;
        
        [Tooltip("子弹生命时长")]
        public float bulletLifeTime = 5f;
              
        [Tooltip("枪口")]
        public List<Transform> outters;
        /// <summary>
        /// Index of the next muzzle in outters; it advances round-robin per bullet and carries over
        /// between shots.
        /// </summary>
        protected int outIndex = 0;
        
        [Tooltip("武器基座")]
        public Transform towerBase;
        
        [Tooltip("武器炮管")]
        public Transform towerGun;

        [Tooltip("是否大型武器")]
        public bool bigWeapon;

        [Tooltip("是否旋转击中特效")]
        public bool rotateImpact = true;

        /// <summary>
        /// Key into bulletTypes. Empty selects DefaultBulletType; any other value must be one of
        /// the keys or SetBulletType throws.
        /// </summary>
        public string bulletTypeStr;
        /// <summary>
        /// When set, HitUnit may also apply a stun buff after the damage.
        /// </summary>
        public bool isStun;

        /// <summary>
        /// Reload progress in speed-scaled seconds. It is reset on enable and advanced by Update
        /// only while ammo is empty.
        /// </summary>
        [NonSerialized]
        public float reloadTime;

        /// <summary>
        /// Pool key spawned by both SpawnBullet overloads; subclasses can override it to change the
        /// bullet asset.
        /// </summary>
        protected virtual string Bullet => bullet;

        /// <summary>
        /// Projectile component used when bulletTypeStr is empty; subclasses may override it.
        /// </summary>
        protected virtual Type DefaultBulletType => typeof(LineProjectile);
        protected Type bulletType;
        /// <summary>
        /// Shared map from bulletTypeStr values to the projectile component attached to each
        /// spawned bullet.
        /// </summary>
        static Dictionary<string, Type> bulletTypes = new Dictionary<string, Type>()
        {
            {"Homing", typeof(HomingProjectile)},
            {"Missile", typeof(MissileProjectile)},
            {"Line", typeof(LineProjectile)},
            {"BombLine", typeof(BombLineProjectile)},
            {"Poison", typeof(PoisonParabolaProjectile)},
            {"Mystery", typeof(MysteryProjectile)},
            {"Track", typeof(TrackProjectile)},
            {"LineSatelliteTrack", typeof(LineSatelliteTrackProjectile)},
        };

        /// <summary>
        /// Resolves bulletType. The Dictionary indexer throws KeyNotFoundException for an unknown
        /// non-empty key.
        /// </summary>
        protected void SetBulletType()
        {
            if (string.IsNullOrEmpty(bulletTypeStr))
            {
                bulletType = DefaultBulletType;
            }
            else
            {
                bulletType = bulletTypes[bulletTypeStr];
            }
        }

        protected override void Awake()
        {
            base.Awake();
            // Must run before any shot, because SpawnBullet attaches bulletType to every bullet it
            // spawns.
            SetBulletType();

        }

        protected override void OnEnable()
        {
            base.OnEnable();
            // Clears reload progress so a re-enabled weapon does not resume a half-finished
            // reload.
            reloadTime = 0;
        }

        /// <summary>
        /// Hit path for projectiles that resolve against a unit rather than a raycast. The impact
        /// counts as a miss if the unit is already dead, and damage is dealt only to a live unit.
        /// </summary>
        public virtual void OnBulletHit(Projectile projectile, Vector3 position, UnitId unit)
        {
            SpawnImpact(position, Quaternion.identity, unit.IsDead);
            if (!unit.IsDead)
            {
                DamageTarget(unit);
            }
        }

        /// <summary>
        /// 子弹击中碰撞体
        /// </summary>
        /// <param name="projectile">子弹</param>
        /// <param name="hit">碰撞点</param>
        /// <param name="rotate">碰撞点朝向</param>
        public virtual void OnBulletHit(Projectile projectile, RaycastHit hit, Quaternion rotate)
        {
            // Resolves a raycast hit in this order: shield, blast or direct hit, impact, camera
            // shake, sound. Example: with exploseRange 3, hitting a unit without a ForceField
            // bombs at hit.point. With a ForceField, the shield takes the hit and no bomb or
            // impact spawns, but HitUnit still runs if the unit's tag matches targetTag.
            var exploseRange = weaponAttr.exploseRange;
            var unit = hit.collider.gameObject.GetComponent<Unit>();
            bool hitShieldBreaker = false;
            if (unit != null)
            {
                var forceField = unit.GetComponent<ForceField>();
                if (forceField != null)
                {
                    forceField.OnHit(hit.point, bigWeapon);
                    hitShieldBreaker = true;
                }
            }

            // A shield hit suppresses the blast. The else branch then damages only the struck
            // unit, and only when it carries a target tag.
            if (exploseRange > 0 && !hitShieldBreaker)
            {
                Bomb(hit.point);
            }
            else if (unit != null && (unit.unitTag & targetTag) != 0)
            {
                HitUnit(unit);
            }
            
            if (!hitShieldBreaker)
            {
                // The miss impact is chosen when the collider has no Unit, such as scenery.
                SpawnImpact(hit.point, rotate, unit == null);
            }

            // Shakes the camera on every hit when a CameraShakeTrigger sits on this object,
            // whether or not damage landed.
            var cst = GetComponent<CameraShakeTrigger>();
            if (cst != null)
            {
                cst.Stomp(hit.point);
            }

            TryPlayHitSound();
        }

        /// <summary>
        /// Does nothing unless Impact is set. When rotateImpact is false, the effect spawns
        /// unrotated.
        /// </summary>
        protected void SpawnImpact(Vector3 position, Quaternion rotate, bool miss)
        {
            if (!string.IsNullOrEmpty(Impact))
            {
                var rotation = rotateImpact ? rotate : Quaternion.identity;
                if (miss && !string.IsNullOrEmpty(missImpact))
                {
                    EzPool.TrySpawn(missImpact, position: position, rotate: rotation);   
                }
                else
                {
                    EzPool.TrySpawn(Impact, position: position, rotate: rotation);   
                }
            }
        }

        /// <summary>
        /// Damage comes first and IsDead is checked afterwards, so a killing shot never applies a
        /// stun. Bosses are never stunned, and a stunDuration of 0 disables the stun. The buff is
        /// credited to the host unit.
        /// </summary>
        protected void HitUnit(Unit unit)
        {
            DamageTarget(unit.UnitId);
            if (isStun)
            {
                if (weaponAttr.stunDuration > 0 && 
                    !Util.HasTag(unit.unitTag, UnitTag.Boss) &&
                    !unit.UnitId.IsDead)
                {
                    var buffMgr = unit.GetComponent<BuffMgr>();
                    if (buffMgr != null)
                    {
                        buffMgr.AddBuff(new BuffArgs()
                        {
                            duration = weaponAttr.stunDuration,
                            type = BuffType.Stun
                        }, host.UnitId);
                    }
                }
            }
        }

        /// <summary>
        /// 检测武器资源状态能否开火（弹药足够）
        /// </summary>
        /// <returns>能否开火</returns>
        public override bool IsStateValid()
        {
            // Requires remaining ammo on top of the base checks; ammo at or below zero means the
            // weapon is reloading.
            return weaponAttr.ammo > 0 && base.IsStateValid();
        }

        /// <summary>
        /// 开火
        /// </summary>
        public override void Fire()
        {
            // 当武器目标为空时停止开火
            if (target == null)
            {
                StopFire();
                return;
            }
            // Shoots only when two times have both passed: fireRate since the last shot and
            // fireActionTime since firing began. Example: fireRate 0.5 and lastFireTime 10.2 allow
            // the next shot from 10.7.
            if (Time.time - lastFireTime >= weaponAttr.fireRate &&  Time.time - lastStartFireTime >= fireActionTime)
            {
                // Friendly main towers with extra targets fire one volley per entry in targets,
                // and each volley consumes ammo. If the list is empty, they fall back to the main
                // target.
                if (addattackTargetCount > 0 && host.unitTeam == UnitTeam.Friend && 
                    attr.unitType == UnitType.TowerMain && targets != null)
                {
                    if (targets.Count == 0)
                    {
                        Fire(target.unit.GetPosition(GetSeed()));
                    }

                    for (var i = 0; i < targets.Count; i++)
                    {
                        // target is reassigned so that SpawnBullet binds each volley to its own
                        // unit; after the loop it is left on the last list entry.
                        target = targets[i];
                        Fire(targets[i].unit.GetPosition(GetSeed()));
                    }
                }
                else
                {
                    Fire(target.unit.GetPosition(GetSeed()));
                }
            }

            // Firing ends fireDuration after it began, even while the cooldown is blocking shots.
            if (Time.time - lastStartFireTime >= fireDuration)
            {
                StopFire();
            }
        }

        /// <summary>
        /// Direction the muzzle is turned to before spawning; here it is a straight line to the
        /// target. Aim uses it too, so an override changes both the muzzle and the turret aim.
        /// </summary>
        protected virtual Vector3 GetLaunchVelocity(Vector3 startPosition, Vector3 targetPosition)
        {
            return targetPosition - startPosition;
        }

        /// <summary>
        /// 瞄准并开火
        /// </summary>
        /// <param name="targetPosition">目标的位置</param>
        public void Fire(Vector3 targetPosition)
        {
            // spread is applied as hundredths of a unit on each axis: spread 50 offsets each axis
            // uniformly within ±0.5.
            var seed = weaponAttr.spread;
            // The cast truncates fractional ammo: ammo 2.5 with bulletCount 3 gives 2 bullets.
            // With 0 ammo nothing fires and lastFireTime stays unchanged.
            var count = Mathf.Min((int)weaponAttr.ammo, bulletCount);
            if (count <= 0)
            {
                return;
            }
            TryPlayFireSound();
            for (var i = 0; i < count; i++) { //  bulletCount--- weaponAttr.Ammo 消耗bullet数量
                var outter = outters[outIndex];
                if (!string.IsNullOrEmpty(bullet)) { 
                    // 计算子弹诞生点和朝向
                    var randomOffset = seed > 0 ? new Vector3(
                        UnityEngine.Random.Range(-seed, seed),
                        UnityEngine.Random.Range(-seed, seed),
                        UnityEngine.Random.Range(-seed, seed)) / 100 : Vector3.zero;
                    var pos = targetPosition + randomOffset;
                    var pitch = GetLaunchVelocity(outter.transform.position, pos);
                    // The muzzle transform itself is rotated, so its forward direction persists
                    // until the next shot through it.
                    outter.forward = pitch.normalized;
                    var rotate = Quaternion.LookRotation(outter.forward);
                    
                    // 激活子弹
                    SpawnBullet(outter, rotate);
                }

                // Cycles through the muzzles even when bullet is empty. With 2 muzzles and 3
                // bullets, shots leave from 0, 1, 0, and the next call starts at 1.
                outIndex = (++outIndex) % outters.Count;
            }
            // Ammo drops by the full bulletCount, so it can go below zero; Update refills whenever
            // ammo is at or below zero.
            weaponAttr.ammo -= bulletCount;
            // No reload starts for a dead host. StartReload only sets up the combo state, and
            // Update performs the actual refill.
            if (weaponAttr.ammo <= 0 && !host.UnitId.IsDead)
            {
                StartReload();
            }
            lastFireTime = Time.time;
        }

        protected virtual void SpawnBullet(Transform outter, Quaternion rotate)
        {
            // The target is copied into a local so the spawn callback binds the unit current at
            // this call, not what the field holds later. This matters in the multi-target loop,
            // which reassigns target.
            UnitId weaponTarget = target;
            EzPool.TrySpawn(Bullet, outter.position, rotate, null, (bulletGo) =>
            {
                bulletGo
                    .RequireComponent(bulletType).GetComponent<Projectile>()
                    .Init(this, weaponTarget);
            });
        }
        
        /// <summary>
        /// Variant for callers that choose the spawn point and the target directly instead of a
        /// muzzle and the current target.
        /// </summary>
        protected virtual void SpawnBullet(Vector3 spawnPos, Quaternion rotate, UnitId weaponTarget)
        {
            EzPool.TrySpawn(Bullet, spawnPos, rotate, null, (bulletGo) =>
            {
                bulletGo
                    .RequireComponent(bulletType).GetComponent<Projectile>()
                    .Init(this, weaponTarget);
            });
        }

        /// <summary>
        /// Turns the turret at most aimRotateSpeed degrees per second toward the launch direction.
        /// With a towerBase, the base only yaws and the gun pitches locally beneath it; otherwise
        /// the gun turns freely. Returns true once the gun's world rotation is within aimDir
        /// degrees of the desired one.
        /// </summary>
        public override bool Aim(Vector3 targetPosition)
        {
            var aimRotateRange = weaponAttr.aimRotateSpeed * Time.deltaTime;
            var aimRotation = Quaternion.LookRotation(GetLaunchVelocity(towerGun.transform.position, targetPosition));
            if (towerBase)
            {
                Vector3 euler = aimRotation.eulerAngles;
                Quaternion baseRotation = Quaternion.Euler(0, euler.y, 0);
                towerBase.rotation = Quaternion.RotateTowards(towerBase.rotation, baseRotation, aimRotateRange);

                Quaternion gunRotation = Quaternion.Euler(euler.x, 0, 0);
                towerGun.localRotation = Quaternion.RotateTowards(towerGun.localRotation, gunRotation, aimRotateRange);
            }
            else
            {
                towerGun.rotation = Quaternion.RotateTowards(towerGun.rotation, aimRotation, aimRotateRange);
            }
            return Quaternion.Angle(aimRotation, towerGun.rotation) < aimDir;
        }

        protected virtual void Bomb(Vector3 center, float? exploseRangeArg = null)
        {
            // A radius passed in overrides weaponAttr.exploseRange.
            var exploseRange = exploseRangeArg ?? weaponAttr.exploseRange;

            // 球形碰撞检查出目标伤害
            var someCount = Physics.OverlapSphereNonAlloc(center, exploseRange, colliders, bulletLayerMask);
            // Tracks units already hit, so a unit with several colliders in range is damaged and
            // stunned only once per blast.
            var stunedUnits = new List<Unit>();
            for (var i = 0; i < someCount; i++)
            {
                if (i >= colliders.Length)
                {
                    break;
                }
                var someUnit = colliders[i].GetComponentInParent<Unit>();
                if (someUnit != null && !stunedUnits.Contains(someUnit))
                {
                    // Only units carrying a target tag are hit; other units in the sphere are
                    // ignored.
                    if (Util.HasTag(someUnit.unitTag, targetTag))
                    {
                        stunedUnits.Add(someUnit);
                        HitUnit(someUnit);
                    }
                }
            }

            var cst = GetComponent<CameraShakeTrigger>();
            if (cst != null)
            {
                cst.Stomp(center);
            }
        }

        /// <summary>
        /// 自动装载部分组件
        /// </summary>
        void AutoSet()
        {
            // 获取所属厂商根节点和绑定节点
            Component owner = transform.parent;
            // The 'Rotate' node under the parent becomes the yawing base and 'Pitch' becomes the
            // gun. A node that is not found leaves the current reference in place.
            var bindPoint = Util.FindObject(owner.gameObject, "Rotate");
            if (bindPoint != null)
            {
                towerBase = bindPoint.transform;
            }

            bindPoint = Util.FindObject(owner.gameObject, "Pitch");
            if (bindPoint != null)
            {
                towerGun = bindPoint.transform;
            }
            
            // 获取所有子弹发射点
            outters = new List<Transform>();
            // Includes inactive children. Every descendant named exactly 'muzzle' becomes a
            // muzzle, replacing the previous list.
            var gons = owner.GetComponentsInChildren<Transform>(true);
            foreach (var gon in gons)
            {
                if (gon.name == "muzzle")
                {
                    outters.Add(gon);
                }
            }
        }

        protected virtual void Update()
        {
            // Reload advances only while ammo is empty, scaled by unit speed: reloadTime 3 with
            // speed 2 refills after 1.5 seconds.
            if (weaponAttr.ammo <= 0)
            {
                reloadTime += Time.deltaTime * attr.speed;
                if (reloadTime >= weaponAttr.reloadTime)
                {
                    reloadTime = 0;
                    weaponAttr.ammo = weaponAttr.maxAmmo;
                }
            }
        }

        protected void StartReload()
        {
            reloadTime = 0;
            // comboRate is a fraction compared against an integer roll from 0 to 99. For example,
            // comboRate 0.3 combos when the roll is below 30, a 30% chance. Only normal attacks
            // can combo.
            if (attr.comboRate > 0 && isNormalAttack)
            {
                var rate = UnityEngine.Random.Range(0, 100);
                // hitCombo blocks two combos in a row, because the reload after a combo always
                // clears it.
                if (!attr.hitCombo && rate < attr.comboRate * 100)
                {
                    // Presets the progress so the refill lands after only 0.2 more of speed-scaled
                    // time.
                    reloadTime = weaponAttr.reloadTime - 0.2f;
                    attr.hitCombo = true;
                }
                else
                {
                    attr.hitCombo = false;
                }
            }
        }
    }
}
