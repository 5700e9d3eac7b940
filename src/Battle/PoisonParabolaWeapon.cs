/*
 * Fires by having the Spawner create a unit at the muzzle instead of a pooled bullet, then binds
 * its projectile component to this weapon and to the target current at that call.
 */
using UnityEngine;

namespace Battle
{
    public class PoisonParabolaWeapon : ParabolaWeapon
    {
        protected override void SpawnBullet(Transform outter, Quaternion rotate)
        {
            UnitId weaponTarget = target;
            Spawner.Instance.SpawnEnemy(1030, outter.position, false, (unit) =>
            {
                unit.gameObject
                    .RequireComponent(bulletType).GetComponent<Projectile>()
                    .Init(this, weaponTarget);
            });
        }

        public override void OnBulletHit(Projectile projectile, RaycastHit hit, Quaternion rotate)
        {
            
        }
    }
}
