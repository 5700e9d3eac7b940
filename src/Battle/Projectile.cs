/*
 * Shared base for projectiles fired by a RangeWeapon. Init copies the weapon's lifetime, ray
 * length, layer mask and target tags and resets state. Every frame Update ages the projectile,
 * lets the subclass Fly move it, and raycasts along the step to find a hit. Hit either ends the
 * projectile and reports to the weapon, or, for bouncing shots, reports the hit, picks a new
 * target and redirects the projectile. DespawnSelf returns it to the pool, after a delay for smoke
 * projectiles.
 */
using UnityEngine;

namespace Battle
{
    public abstract class Projectile : MonoBehaviour
    {
        protected float lifeTime = 100;
        protected float minRayLen = 0.2f; //发射射线的最短长度，不然45度向下的时候不够长就检测不到命中
        protected LayerMask layerMask;

        protected RangeWeapon weapon;
        protected UnitTag targetTag;
        protected UnitTag excludeTargetTag;
        protected Vector3 velocity;
        protected float timer;
        protected UnitId target;
        /// <summary>
        /// Bounces made so far by this projectile; Hit compares it with weapon.catapultCount.
        /// </summary>
        private int catapultNum;

        public virtual void Init(RangeWeapon weapon, UnitId target)
        {
            this.weapon = weapon;
            lifeTime = weapon.bulletLifeTime;
            minRayLen = weapon.minRayLen;
            layerMask = weapon.bulletLayerMask;
            targetTag = weapon.targetTag;
            excludeTargetTag = weapon.excludeTargetTag;
            timer = 0;
            catapultNum = 0;
            enabled = true;
            velocity = transform.forward * weapon.weaponAttr.bulletSpeed;
            this.target = target;
        }

        private void SetParticle(bool enable)
        {
            // Only direct children are touched: particle systems have emission toggled, so
            // particles already emitted can fade out, and any other child is activated or
            // deactivated.
            for (int i = 0; i < transform.childCount; i++)
            {
                var node = transform.GetChild(i);
                var sys = node.GetComponent<ParticleSystem>();
                if (sys != null)
                {
                    var emission = sys.emission;
                    emission.enabled = enable;
                }
                else
                {
                    node.gameObject.SetActive(enable);
                }
            }
        }

        protected virtual void DespawnSelf()
        {
            // Smoke projectiles stop emitting and wait 2.5 seconds so the trail can fade, then
            // turn their children back on before going to the pool, so a reused object starts with
            // its effects visible.
            if (GetComponent<SmokeProjectile>() != null)
            {
                SetParticle(false);
                Util.RunCoroutine(this, 2.5f,
                    () =>
                    {
                        SetParticle(true);
                        EzPool.TryDespawn(gameObject);
                    });
            }
            else
            {
                EzPool.TryDespawn(gameObject);
            }
        }

        protected virtual void Hit(RaycastHit hitPoint, Quaternion rotate)
        {
            // Bouncing applies only when the weapon has a positive catapultCount, a Friend host,
            // an attr.unitType of TowerMain and an attr.id other than 3; every other hit ends the
            // projectile.
            if (weapon.catapultCount > 0 && weapon.host.unitTeam == UnitTeam.Friend &&
                weapon.attr.unitType == UnitType.TowerMain &&
                weapon.attr.id != 3)
            {
                weapon.OnBulletHit(this, hitPoint, rotate);
                // With catapultCount 2, the first two hits bounce and raise catapultNum to 2, and
                // the third hit ends the projectile, so it hits three times.
                if (catapultNum >= weapon.catapultCount)
                {
                    catapultNum = 0;
                    //消失
                    DespawnSelf();
                    enabled = false;
                    weapon.target = UnitMgr.Instance.FindUnit(weapon.targetTeam, targetTag, excludeTargetTag,
                        weapon.targetRule,
                        weapon.weaponAttr.range, weapon.host.transform.position);
                    return;
                }

                weapon.target = UnitMgr.Instance.FindUnit(weapon.targetTeam, targetTag, excludeTargetTag,
                    weapon.targetRule,
                    weapon.weaponAttr.range, weapon.host.transform.position);
                int count = 0;
                // The search is repeated up to ten more times, eleven calls in all, before the
                // projectile gives up.
                while (weapon.target == null && count < 10)
                {
                    count++;
                    weapon.target = UnitMgr.Instance.FindUnit(weapon.targetTeam, targetTag, excludeTargetTag,
                        weapon.targetRule,
                        weapon.weaponAttr.range, weapon.host.transform.position);
                }

                if (weapon.target == null)
                {
                    DespawnSelf();
                    enabled = false;
                    return;
                }

                var e = (weapon.target.unit.GetPosition(weapon.GetSeed()) - transform.position);
                e.Normalize();
                transform.rotation = Quaternion.LookRotation(e.normalized);
                velocity = weapon.weaponAttr.bulletSpeed * e;

                // Resetting timer gives each bounce a full lifeTime.
                timer = 0;
                catapultNum++;
                return;
            }

            // The weapon's hit handling runs after DespawnSelf, and disabling the component stops
            // further Update calls.
            DespawnSelf();
            weapon.OnBulletHit(this, hitPoint, rotate);
            enabled = false;
        }

        protected virtual void Fly()
        {
        }

        protected virtual void Update()
        {
            timer += Time.deltaTime;

            if (timer >= lifeTime)
            {
                DespawnSelf();
                enabled = false;
                return;
            }

            var oldPosition = transform.position;
            Fly();

            var direct = transform.position - oldPosition;
            var distance = Mathf.Max(direct.magnitude, minRayLen);
            // A hit counts on a collider without a Unit, or on a Unit that has targetTag and lacks
            // excludeTargetTag; in Boss mode a second ray is also cast backward from the new
            // position.
            if (Physics.Raycast(oldPosition, direct, out var hit, distance, layerMask) ||
                (Spawner.Instance.BattleMode == BattleMode.Boss &&
                 Physics.Raycast(transform.position, -direct, out hit, distance, layerMask)))
            {
                var unit = hit.collider.gameObject.GetComponent<Unit>();
                if (unit == null || (Util.HasTag(unit.unitTag, targetTag) &&
                                     !Util.HasTag(unit.unitTag, excludeTargetTag)))
                {
                    Hit(hit, transform.rotation);
                    return;
                }
            }
        }
    }
}
