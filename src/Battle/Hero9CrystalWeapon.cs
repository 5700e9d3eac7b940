/*
 * Fires an area burst around the host: once per StartFire, after fireActionTime, it damages every
 * opposing unit in range. When the host has a XinLingQiShi buff, each unit hit may also trigger an
 * extra wave of damage. Every tick refreshes lastFireTime, and fireDuration ends the cast.
 */
using UnityEngine;
using UnityEngine.Extension;

namespace Battle
{
    public class Hero9CrystalWeapon : Weapon
    {
        bool fired = false;
        public override bool Aim(Vector3 targetVector)
        {
            return true;
        }
        public override bool Aim()
        {
            return true;
        }

        public override bool CanFire()
        {
            return IsStateValid();
        }

        public override void StartFire()
        {
            base.StartFire();
            fired = false;
        }

        public override void Fire()
        {
            lastFireTime = Time.time;
            // Before the action time, or after the burst, a tick only checks whether the cast is
            // over.
            if (Time.time - lastStartFireTime < fireActionTime || fired)
            {
                if (Time.time - lastStartFireTime >= fireDuration)
                {
                    StopFire();
                }
                return;
            }
            fired = true;
            var pos = host.transform.position;
            pos.y = 2;
            EzPool.TrySpawn("crystal_attack", pos, go =>
            {
                // Effect scale follows range, e.g. range 10 gives scale 2.
                go.transform.localScale = Vector3.one * (weaponAttr.range / 5);
            }, true);
            var us = UnitMgr.Instance.FindUnits(host.OppositionTeam, targetTag, excludeTargetTag, targetRule, weaponAttr.range, host.transform.position, null);
           
            var buff = host.GetComponent<BuffMgr>().GetBuff(BuffType.XinLingQiShi);
            float chance = 0f, dis = 0f;
            if (buff != null)
            {
                // The args hold a chance fraction and a radius; 0.25 becomes 25, and
                // Random.Range(0, 100) returns 0 to 99, so the roll succeeds 25% of the time.
                chance = ((float[])(buff.buffArgs.args))[0] * 100;
                dis = ((float[])(buff.buffArgs.args))[1];
            }
            foreach (var u in us)
            {
                DamageTarget(u);
                if (chance > 0f && Random.Range(0, 100) < chance)
                {
                    EzPool.TrySpawn("inspirehit1", u.unit.transform.position);
                    // The extra wave is centred on the host with radius dis, not on the unit hit,
                    // and each success damages every unit in it again.
                    var us2 = UnitMgr.Instance.FindUnits(host.OppositionTeam, targetTag, excludeTargetTag, targetRule, dis, host.transform.position, null);
                    foreach (var u2 in us2)
                    {
                        DamageTarget(u2);
                    }
                }
            }

            if (Time.time - lastStartFireTime >= fireDuration)
            {
                StopFire();
            }
        }
    }
}
