/*
 * Runs a shield ability: StartFire puts a Hero8Shield buff on the host for weaponAttr.duration,
 * and OnDamage reflects part of received damage back to the attacker, with a rate-limited hit
 * effect.
 */
using UnityEngine;
using UnityEngine.Extension;

namespace Battle
{
    public class Hero8ShieldWeapon : Weapon
    {
        float lastPlayHitTime;
        Hero8ShieldWeaponAttr weaponAttr;
        public override bool Aim(UnityEngine.Vector3 targetVector)
        {
            return true;
        }

        public override bool Aim()
        {
            return true;
        }

        protected override void Awake()
        {
            base.Awake();
            weaponAttr = (Hero8ShieldWeaponAttr)base.weaponAttr;
        }

        public override bool CanFire()
        {
            // Cooldown counts from the end of the shield: duration 5, fireRate 10 and speed 2 make
            // it ready 10 seconds after lastFireTime.
            return Time.time - (lastFireTime + weaponAttr.duration) >= weaponAttr.fireRate / attr.speed;
        }

        public override void StartFire()
        {
            // Zero lets the first hit after StartFire show the effect.
            lastPlayHitTime = 0;
            isFiring = true;
            lastStartFireTime = Time.time;
            host.GetComponent<BuffMgr>().AddBuff(new BuffArgs
            {
                type = BuffType.Hero8Shield,
                duration = weaponAttr.duration,
            }, host.UnitId);
        }

        public void OnDamage(UnitId attacker, float damage)
        {
            // The hit effect plays at most once per second.
            if (Time.time - lastPlayHitTime > 1)
            {
                EzPool.TrySpawn("hero8_shieldhit", host.transform.position);
                lastPlayHitTime = Time.time;
            }
            if (attacker != null && attacker.unit.TryGetComponent(out Health health))
            {
                // Example: 100 damage with rebounce 0.3 takes 30 from the attacker, counted as
                // damage dealt by the host.
                float dam = damage * weaponAttr.rebounce;
                health.ChangeHealth(-dam, out float _);
                BattleAgent.Instance.ShowNum(dam, attacker.unit.transform.position, false);
                BattleAgent.Instance.CountDamages(host.UnitId, dam);
            }
        }
    }
}
