/*
 * A parabola weapon that changes with the commander spec. With specCommander, both the bullet and
 * impact names are replaced, and each hit also leaves a poison area on the ground. The area is
 * registered with the host's team and set up with the host as source and damage scaled by
 * poisonDamageRate. Without the spec, the base names and hit handling apply unchanged.
 */
using UnityEngine;

namespace Battle
{
    public class Weapon131 : ParabolaWeapon
    {
        protected override string Impact
        {
            get
            {
                if (attr.specCommander)
                {
                    return "towershellhit6";
                }
                return impact;
            }
        }

        protected override string Bullet
        {
            get
            {
                if (attr.specCommander)
                {
                    return "towershell7";
                }
                return bullet;
            }
        }

        public float poisonDamageRate;
        public override void OnBulletHit(Projectile projectile, RaycastHit hit, Quaternion rotate)
        {
            base.OnBulletHit(projectile, hit, rotate);
            if (attr.specCommander)
            {
                var position = hit.point;
                // The ray starts 10 units above the hit and looks down up to 1000 units on the
                // Ground layer. If nothing is hit, the poison stays at the raw hit point.
                if (Physics.Raycast(new Ray(hit.point + Vector3.up * 10, Vector3.down), out var rayHit, 1000f,
                        LayerMask.GetMask("Ground")))
                {
                    position = rayHit.point;
                }

                EzPool.TrySpawn("turretpoison2", position, poisonGo =>
                {
                    if (host.unitTeam == UnitTeam.Enemy)
                    {
                        UnitMgr.Instance.AddEnemy(poisonGo);
                    }
                    else
                    {
                        UnitMgr.Instance.AddFriend(poisonGo);
                    }

                    // Poison damage is attr.damage times poisonDamageRate; for example, 100 and
                    // 0.2 give 20. The other argument is 3.
                    poisonGo.GetComponent<Poison>().Init(host.UnitId, attr.damage * poisonDamageRate, 3);
                }, true);
            }
        }
    }
}
