/*
 * Drives a list of Hero8HandWeapon objects as one weapon: StartFire, Fire and StopFire fan out to
 * the hand weapons, while this class owns the shared ammo whose exhaustion stops firing and starts
 * a reload.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    public class Hero8AllHandWeapon : RayWeapon
    {
        public List<Hero8HandWeapon> weapons;
        /// <summary>
        /// Typed copy of the attribute component, also stored into base.weaponAttr in Awake.
        /// </summary>
        Hero8AllHandWeaponAttr weaponAttr;
        public Transform rotateTr;

        /// <summary>
        /// Does not call base.Awake, so it repeats the sound splitting and host lookup itself and
        /// picks a random seed from 0 to 9999.
        /// </summary>
        protected override void Awake()
        {
            weaponAttr = GetComponent<Hero8AllHandWeaponAttr>();
            base.weaponAttr = weaponAttr;

            if (!string.IsNullOrEmpty(fireSound))
            {
                fireSounds = fireSound.Split(',');
            }
            if (!string.IsNullOrEmpty(hitSound))
            {
                hitSounds = hitSound.Split(',');
            }
            if (host == null)
            {
                host = GetComponentInParent<Unit>();
                if (host != null)
                {
                    attr = host.GetComponent<Attr>();
                }
            }
            seed = UnityEngine.Random.Range(0, 10000);
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            // specCommander units get no towerBase; all others use rotateTr.
            if (attr.specCommander)
            {
                towerBase = null;
            } else
            {
                towerBase = rotateTr;
            }
        }

        public override void StartFire()
        {
            isFiring = true;
            lastStartFireTime = Time.time;
            TryPlayFireSound();
            // Only the first weaponCount entries start and fire, so weaponCount must not exceed
            // the list length; StopFire still stops every entry.
            for (int i = 0; i < weaponAttr.weaponCount; i++)
            {
                weapons[i].RealStartFire();
            }
        }

        public override void Fire()
        {
            for (int i = 0; i < weaponAttr.weaponCount; i++)
            {
                weapons[i].Fire();
            }
            // 弹药减少，最后开始下一次的装弹
            weaponAttr.ammo -= Time.deltaTime;
            // Ammo drops by frame time, so it counts seconds of firing: ammo 3 lasts about three
            // seconds.
            if (weaponAttr.ammo <= 0)
            {
                weaponAttr.ammo = 0;
                StartReload();
                StopFire();
            }
        }

        public override void StopFire()
        {
            isFiring = false;
            foreach (var weapon in weapons)
            {
                weapon.RealStopFire();
            }
        }
    }
}
