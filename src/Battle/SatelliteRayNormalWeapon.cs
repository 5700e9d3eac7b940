/*
 * Drives a continuous beam from each muzzle along towerGun.forward, stretching a particle renderer
 * to the raycast hit. It deals damage at most once per fireRate seconds. Fire runs while firing,
 * drains ammo by frame time and starts a reload when ammo runs out. StopFire releases the aircraft
 * flag that Fire raises.
 */
using UnityEngine;
using Random = System.Random;

namespace Battle {
public class SatelliteRayNormalWeapon : RayWeapon
{
    private SatelliteAircraftBehavior aircraftBehavior;
    protected override void OnEnable()
    {
        base.OnEnable();
        aircraftBehavior = host.GetComponent<SatelliteAircraftBehavior>();
    }

    public override void Fire()
    {
        // A missing or dead target, or a failed Aim, stops the weapon before any flag is raised.
        if (target == null || target.IsDead) {
            StopFire ();
            return;
        }

        if (!Aim (target.unit.GetPosition (GetSeed ()))) {
            StopFire ();
            return;
        }

        aircraftBehavior.isAnotherMove = true;
        isFiring                       = true;
        {
            // Computed once per call, so every bullet that hits in the same frame deals damage;
            // lastFireTime then resets the window.
            bool canDamage = lastFireTime + weaponAttr.fireRate <= Time.time;
            for (int i = 0; i < bulletCount; i++) {
                var outter = outters[i];
                if (!string.IsNullOrEmpty (bullet)) {

                    /* 武器枪口光效 */
                    if (bulletGoList[i] != null)
                    {
                        bulletGoList[i].transform.parent = host.transform;
                        bulletGoList[i].SetActive(true);
                    }
                    
                    /* 打击光效 */
                    if (Physics.Raycast (outter.position, towerGun.forward, out var hit, 500, bulletLayerMask)) {
                        var psr = bulletPsrList[i];
                        if(psr != null)
                        {
                            psr.lengthScale =  Vector3.Distance (outter.position,hit.point);
                            psr.transform.position = outter.position;
                            psr.transform.LookAt (hit.point);
                        }
                        if (canDamage) {
                            OnBulletHit (hit, towerGun.rotation, i);
                            lastFireTime = Time.time;
                        }
                    }
                }
            }

            // Ammo counts seconds of beam, so 3 ammo allows about 3 seconds of firing before
            // reload.
            weaponAttr.ammo -= Time.deltaTime;
            if (weaponAttr.ammo <= 0) {
                weaponAttr.ammo = 0;
                StartReload ();
                StopFire ();
            }

        }
    }

    public override void StopFire()
    {
        base.StopFire();
        aircraftBehavior.isAnotherMove = false;
    }
}
}
