/*
 * Gun whose commander-mode shots can become high-energy bullets that always crit and use their own
 * impact effect. SpawnBullet picks the bullet name with a random roll and stamps it on the pooled
 * object. OnBulletHit reads that name back to choose the impact and to set attr.critRate to 1 for
 * the duration of the hit. A hit damages through an explosion when there is an explosion range,
 * and directly otherwise. When a force field absorbs the hit, both the blast and the impact effect
 * are skipped.
 */
using UnityEngine;
using Battle;
using Object = UnityEngine.Object;

namespace Battle
{
    public class Weapon114 : RangeWeapon
    {
        public float critRate;
        const string specBulletName = "highenergybullet1";
        protected override void SpawnBullet(Transform outter, Quaternion rotate)
        {
            var bulletName = this.bullet;
            // Integer Random.Range gives 0 to 99. Example: critRate 0.25 lets rolls 0 to 25 pick
            // the special bullet.
            if (attr.specCommander && Random.Range(0, 100) <= critRate * 100)
            {
                bulletName = specBulletName;
            }

            // The target is captured now, so the bullet keeps it even if the weapon retargets
            // before the pool callback runs.
            var weaponTarget = this.target;
            
            EzPool.TrySpawn(bulletName, outter.position, rotate, null, (bulletGo) =>
            {
                var bullet = bulletGo.RequireComponent(this.bulletType) as Projectile;
                bullet.Init(this, weaponTarget);
                // Renaming lets OnBulletHit recognize the special bullet; ordinary bullets get the
                // plain bullet name.
                bulletGo.name = bulletName;
            });
        }
        public override void OnBulletHit(Projectile projectile, RaycastHit hit, Quaternion rotate)
        {
            var impact = this.impact;
            var todoCritRate = attr.critRate;
            if (projectile.gameObject.name == specBulletName)
            {
                impact = "highenergyhit1";
                // The shared crit rate is raised only for this hit and is restored at the end of
                // the method.
                attr.critRate = 1;
            }
            Unit unit = hit.collider.gameObject.GetComponent<Unit>();

            bool isForceFild = false;
            if (unit != null)
            {
                // 拦截嘲讽优先
                ForceField ff = unit.GetComponent<ForceField>();
                // A force field stops the explosion and the impact effect; a matching unit still
                // takes the direct hit, which DamageTarget weighs against the force field.
                if (ff != null)
                {
                    ff.OnHit(hit.point, bigWeapon);
                    isForceFild = true;
                }
            }

            if (weaponAttr.exploseRange > 0 && !isForceFild)
            {
                
                Bomb(hit.point);
            }
            else if (unit != null && (unit.unitTag & targetTag) != 0)
            {
                // 非爆炸的情况下才受伤，爆炸已经包含受伤流程
                DamageTarget(unit.UnitId);
            }
            // 命中特效
            if (!string.IsNullOrEmpty(impact))
            {
                Quaternion impactRotate = rotateImpact ? rotate : Quaternion.identity;
                // When no unit is under the hit, a set missImpact replaces the normal effect; with
                // an empty impact name, neither is spawned.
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
            // Restoring here keeps other hits from inheriting the forced crit.
            attr.critRate = todoCritRate;
        }
    }
}
