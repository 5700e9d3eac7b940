/*
 * Drives one turret hand of a Hero8AllHandWeapon. It keeps a target, turns towerGun toward it at a
 * limited rate, and fires a beam whose length follows a raycast hit, dealing damage at fixed
 * intervals through the owner's OnBulletHit. The owner supplies targeting rules, range, fire rate,
 * aim tolerance and effect names, while this class holds the pooled bullet and impact objects
 * created in Awake. Each Fire call re-targets when needed; StartFire and StopFire only switch the
 * animation and effects, and RealStartFire and RealStopFire reset the target or swing the gun
 * back.
 */
using System.Collections.Generic;
using Animancer;
using DG.Tweening;
using UnityEngine;

namespace Battle
{
    public class Hero8HandWeapon : MonoBehaviour
    {
        public Hero8AllHandWeapon hero8AllHandWeapon;
        public Transform towerGun;
        public Transform outter;

        public NamedAnimancerComponent anim;

        protected GameObject bulletGo;
        protected ParticleSystemRenderer bulletPsr;
        protected GameObject impactGo;

        private UnitId target; //当前攻击目标
        public float limitAngle = 100f; //方向角限制
        private float lastFireTime;

        private void Awake()
        {
            // Effect names are read from the owner, so hero8AllHandWeapon must be assigned before
            // Awake runs.
            string bullet = hero8AllHandWeapon.bullet;
            string impact = hero8AllHandWeapon.impact;

            // The beam is spawned once and kept hidden; Fire shows it and StopFire hides it again.
            // The impact effect is spawned only when a name is given.
            EzPool.TrySpawn(bullet, Vector3.zero, go =>
            {
                bulletGo = go;
                bulletGo.SetActive(false);
                bulletPsr = bulletGo.GetComponent<ParticleSystemRenderer>();
            }, true);

            if (!string.IsNullOrEmpty(impact))
            {
                EzPool.TrySpawn(impact, Vector3.zero, go =>
                {
                    impactGo = go;
                    impactGo.SetActive(false);
                }, true);
            }
        }


        public void Fire()
        {
            // 如果当前目标无效或死亡，重新选择目标
            if (target == null || target.IsDead)
            {
                target = null;
                StopFire();
                // 找出所有符合条件的敌人
                List<UnitId> enemies = UnitMgr.Instance.FindUnits(
                    team: hero8AllHandWeapon.targetTeam,
                    unitTag: hero8AllHandWeapon.targetTag,
                    excludeTag: hero8AllHandWeapon.excludeTargetTag,
                    rule: hero8AllHandWeapon.targetRule,
                    range: hero8AllHandWeapon.weaponAttr.range,
                    center: hero8AllHandWeapon.host.transform.position
                );

                // 选择在方向角限制内且角度差最小的敌人
                float maxAngleDeg = 360f;
                foreach (var enemy in enemies)
                {
                    var enemyPos = enemy.unit.transform.position;
                    var myPos = transform.position;
                    // The angle is measured in 3D between this hand's facing and the direction to
                    // the enemy, so height differences add to it.
                    float angle = Quaternion.Angle(
                        Quaternion.LookRotation(enemyPos - myPos),
                        transform.rotation
                    );

                    if (angle < maxAngleDeg && angle < limitAngle)
                    {
                        maxAngleDeg = angle;
                        target = enemy;
                    }
                }
                if(target == null){
                    // 没有找到目标
                    return;
                }
            }

            // The aim point is the position sampled with the owner's seed, while the limit check
            // below uses the unit's transform position.
            Vector3 targetVector = target.unit.GetPosition(hero8AllHandWeapon.GetSeed());

            // 检查是否在方向角限制内
            float angleToTarget = Quaternion.Angle(
                Quaternion.LookRotation(target.unit.transform.position - transform.position),
                transform.rotation
            );
            // A target that drifts outside limitAngle is dropped and the gun snaps back to rest;
            // the next Fire selects again.
            if (angleToTarget > limitAngle)
            {
                towerGun.localRotation = Quaternion.identity;
                target = null;
                return;
            }

            float ang = Aim(targetVector);
            // The beam fires only once the remaining aim error is within aimDir degrees; until
            // then the effects stay off while Aim keeps turning.
            if (ang > hero8AllHandWeapon.aimDir)
            {
                StopFire();
                return;
            }
            StartFire();
            
            if (bulletGo != null)
            {
                bulletGo.SetActive(true);
            }

            outter.LookAt(targetVector);
            RaycastHit hit;
            // The ray runs from the muzzle toward the aim point for up to 500 units on
            // bulletLayerMask. With no hit, the beam stays visible at its previous length and no
            // damage is dealt.
            if (Physics.Raycast(outter.position, outter.forward, out hit, 500, hero8AllHandWeapon.bulletLayerMask))
            {
                if (bulletPsr != null)
                {
                    //改变长度 目标的距离-枪口的距离
                    bulletPsr.lengthScale = Vector3.Distance(outter.position, hit.point);
                    //把激光位置设置在枪口的位置
                    bulletPsr.transform.position = outter.position;
                    //让激光看向命中点
                    bulletPsr.transform.LookAt(hit.point);
                }
                // 用间隔替代连续伤害
                if ((lastFireTime + hero8AllHandWeapon.weaponAttr.fireRate) <= Time.time)
                {
                    hero8AllHandWeapon.OnBulletHit(hit, towerGun.rotation, 0);
                    if (impactGo != null)
                    {
                        impactGo.SetActive(true);
                        impactGo.transform.position = hit.point;
                    }
                    lastFireTime = Time.time;
                }
            }

        }

        /// <summary>
        /// Clearing the target forces a fresh selection on the next Fire.
        /// </summary>
        public void RealStartFire()
        {
            target = null;
        }

        public void RealStopFire()
        {
            StopFire();
            // Unlike the snap in Fire, this eases the gun back to rest over 0.5 seconds with
            // DOTween.
            towerGun.DOLocalRotateQuaternion(Quaternion.identity, 0.5f);
        }

        public void StartFire()
        {
            anim.TryPlay("attack");
        }


        public void StopFire()
        {
            if (bulletGo != null)
            {
                bulletGo.SetActive(false);
            }
            if (impactGo != null)
            {
                impactGo.SetActive(false);
            }
            anim.TryPlay("stand");
        }


        /// <summary>
        /// Turns towerGun by at most aimRotateSpeed degrees per second and returns the angle still
        /// left; e.g. a speed of 180 at 0.02 s per frame turns 3.6° per call.
        /// </summary>
        public float Aim(Vector3 targetVector)
        {
            float aimRotateSpeed = hero8AllHandWeapon.weaponAttr.aimRotateSpeed * Time.deltaTime;
            Quaternion targetQuaternion = Quaternion.LookRotation(targetVector - towerGun.position);
            towerGun.rotation = Quaternion.RotateTowards(towerGun.rotation, targetQuaternion, aimRotateSpeed);
            return Quaternion.Angle(targetQuaternion, towerGun.rotation);
        }
    }
}
