/*
 * Gun that, with specArtifact, fires faster the longer it keeps shooting one target. In commander
 * mode, it can also fire tracer bullets that explode over a fixed bombRange. SpawnBullet
 * recomputes weaponAttr.reloadTime from the reload time seen on the first artifact shot. It also
 * names the pooled bullet, so OnBulletHit can pick its blast range and effects. Bursts and
 * AddAttackTarget enlarge the magazine from configured counts. OnBulletHit checks for a force
 * field first, then applies an explosion or a direct hit, then the impact effect, shake and sound.
 */
using Battle;
using UnityEngine;

namespace Battle
{
    public class Weapon119 : RangeWeapon
    {
        public float bombRange = 1;
        public float bombRate;
        const string specBulletName = "tracerbullet1";

        public float eachHitReloadTime;
        public float maxUpReloadTime;
        public float changeReloadTime;

        /// <summary>
        /// Current fire-rate bonus; reloadTime becomes the recorded original divided by 1 plus this
        /// value.
        /// </summary>
        public float currentAddReloadTime = 0;
        float originReloadTime = 0;

        UnitId beforeTarget = null;
        /// <summary>
        /// Set once the original reload time is captured, so later shortened values are never
        /// recorded as the original.
        /// </summary>
        bool RecordOrigin;
        protected override void Awake()
        {
            base.Awake();
            this.RecordOrigin = false;
        }

        public void Bursts()
        {
            if(this.burstsBulletCount != 0)
            {
                // Example: maxAmmo 6 and burstsBulletCount 2 give 8, and ammo is refilled to 8.
                this.weaponAttr.maxAmmo += this.burstsBulletCount;
                this.weaponAttr.ammo = this.weaponAttr.maxAmmo;
            }
        }

        public void AddAttackTarget()
        {
            if (this.addattackTargetCount != 0)
            {
                // Multiplies rather than adds, so repeated calls compound. Example: maxAmmo 3 and
                // addattackTargetCount 2 give 9.
                this.weaponAttr.maxAmmo = this.weaponAttr.maxAmmo * (this.addattackTargetCount + 1);
            }
        }

        protected override void SpawnBullet(Transform outter, Quaternion rotate)
        {
            if (attr.specArtifact)
            {
                if (!this.RecordOrigin)
                {
                    this.originReloadTime = this.weaponAttr.reloadTime;
                    this.RecordOrigin = true;
                }

                // Each shot adds eachHitReloadTime until the bonus reaches maxUpReloadTime, and
                // the next check clamps any overshoot.
                if (this.currentAddReloadTime < this.maxUpReloadTime)
                {
                    this.currentAddReloadTime += this.eachHitReloadTime;
                }
                if (this.currentAddReloadTime > this.maxUpReloadTime)
                {
                    this.currentAddReloadTime = this.maxUpReloadTime;
                }
                // The first shot at a target also counts as a switch while beforeTarget is still
                // null. A switch multiplies the bonus by changeReloadTime.
                if (this.beforeTarget != this.target)
                {
                    this.beforeTarget = this.target;
                    this.currentAddReloadTime = this.currentAddReloadTime * this.changeReloadTime;
                }

                // Example: original 2, eachHitReloadTime 0.1, maxUpReloadTime 0.5 and
                // changeReloadTime 0.5. The first shot gives a bonus of 0.05 and a reload of 2 /
                // 1.05, about 1.90. After enough shots on one target, the bonus caps at 0.5 and
                // the reload is about 1.33.
                var newReloadTime = originReloadTime / (1 + this.currentAddReloadTime);
                this.weaponAttr.reloadTime = newReloadTime;
            }
            
            var bulletName = this.bullet;
            // Integer Random.Range gives 0 to 99. Example: bombRate 0.2 lets rolls 0 to 20 pick
            // the tracer.
            if (attr.specCommander && Random.Range(0, 100) <= bombRate * 100)
            {
                bulletName = specBulletName;
            }

            var weaponTarget = this.target; 
            
            EzPool.TrySpawn(bulletName, outter.position, rotate, null, (bulletGo) =>
            {
                var bullet = bulletGo.RequireComponent(this.bulletType) as Projectile;
                bullet.Init(this, weaponTarget);
                bulletGo.name = bulletName;
            });
        }
        public override void OnBulletHit(Projectile projectile, RaycastHit hit, Quaternion rotate)
        {
            var totalRange = this.weaponAttr.exploseRange;
            var impact = this.impact;
            var missImpact = this.missImpact;
            // Tracers blast over bombRange instead of the explosion range, and they use their own
            // impact with no miss effect.
            if (projectile.gameObject.name == specBulletName)
            {
                totalRange = this.bombRange;
                impact = "enemybullethit3";
                missImpact = "";
            }
            Unit unit = hit.collider.gameObject.GetComponent<Unit>();
            
            bool isForceFild = false;
            if (unit != null)
            {
                // 拦截嘲讽优先
                ForceField ff = unit.GetComponent<ForceField>();
                if (ff != null)
                {
                    ff.OnHit(hit.point,bigWeapon);
                    isForceFild = true;
                }
            }

            // bombRangeRGFB is added to either range, so a positive value makes even a bullet with
            // no range of its own explode.
            if ((totalRange > 0 || this.bombRangeRGFB > 0) && !isForceFild)
            {
                Bomb(hit.point, totalRange + this.bombRangeRGFB);
            }
            else if (unit != null && (unit.unitTag & targetTag) != 0)
            {
                DamageTarget(unit.UnitId);
            }
            // 命中特效
            if (!string.IsNullOrEmpty(impact))
            {
                Quaternion impactRotate = rotateImpact ? rotate : Quaternion.identity;
                if (unit == null && !string.IsNullOrEmpty(missImpact))
                {
                    EzPool.TrySpawn(missImpact, hit.point, impactRotate);
                }
                else
                {
                    // 没有连接visual
                    if (!isForceFild)
                        EzPool.TrySpawn(impact, hit.point, impactRotate);
                }
            }
            // 震动
            var shake = GetComponent<CameraShakeTrigger>();
            if (shake != null) shake.Stomp(hit.point);
            // 命中Sound
            TryPlayHitSound();
        }
    }
}
