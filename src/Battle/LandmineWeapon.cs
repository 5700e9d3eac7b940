/*
 * Lobs bulletCount parabolic shells at random points, and turns each landing into a pooled
 * landmine that belongs to the firing team. Fire picks a landing point for each shell, spends the
 * ammo, starts a reload when the ammo runs out, and ends the fire in the same call. OnBulletHit,
 * run for each landed shell, spawns the mine, copies the host's damage, blast range and knockback
 * into it, points its layer mask at the opposing team and registers it with UnitMgr on the host's
 * side. Awake caches the two team layer masks that OnBulletHit needs.
 */
using System;
using UnityEngine;


namespace Battle
{
    //炸弹人技能
    public class LandmineWeapon : ParabolaWeapon
    {
        public float minRange = 2f;
        public float maxRange = 3f;
        int friendMask;
        int enemyMask;
        public float knockbackDist;

        public override bool CanFire()
        {
            // Needs positive ammo and a passing base state check; edit mode blocks firing.
            return Spawner.Instance.IsNotEditMode() && weaponAttr.ammo > 0 && base.IsStateValid();
        }

        protected override void Awake()
        {
            base.Awake();
            enemyMask = LayerMask.GetMask("Enemy");
            friendMask = LayerMask.GetMask("Friend");
        }

        public override bool Aim()
        {
            return true;
        }

        public override bool Aim(Vector3 position)
        {
            return true;
        }

        public override void Fire()
        {
            for (int i = 0; i < bulletCount; i++)
            {
                Vector3 targetPos = Vector3.zero; //投射目标
                Vector3 center = Vector3.zero; //投射圆心 形参
                var spanwer = Spawner.Instance;
                // In PvP, the landing area surrounds one grid object and leans toward the other,
                // with the choice set by the host's team; outside PvP it surrounds the world
                // origin and leans toward a random portal position.
                if (spanwer.IsPvp)
                {
                    if (host.unitTeam == UnitTeam.Enemy)
                    {
                        center = spanwer.gridsGo.transform.position;
                        targetPos = spanwer.egridsGo.transform.position;
                    }
                    else
                    {
                        center = spanwer.egridsGo.transform.position;
                        targetPos = spanwer.gridsGo.transform.position;
                    }
                }
                else
                {
                    center = spanwer.GetPortalRandomPos(); //传送门区域
                    targetPos = Vector3.zero;
                }
                // angle points from targetPos toward center in the XZ plane; the integer
                // Random.Range adds a shift of -30 to 29 whole degrees.
                float angle = (float)Math.Atan2(center.z - targetPos.z, center.x - targetPos.x); //角度方向
                float dev = UnityEngine.Random.Range(-30, 30) * Mathf.Deg2Rad; //角度偏移
                // With the defaults minRange 2 and maxRange 3, the shell lands 2 to 3 units from
                // targetPos on the side facing center.
                var dis = UnityEngine.Random.Range(0, maxRange - minRange) + minRange; //距离
                angle += dev; //角度方向 方向 + 角度 0度到360
                // Each pass overwrites the inherited targetPosition field with this shell's
                // landing point.
                targetPosition = targetPos + new Vector3(Mathf.Cos(angle) * dis, 0, Mathf.Sin(angle) * dis); //做坐标系旋转
                // Copied into a local so the pool callback uses the target held at this point.
                var weaponTarget = target;
                EzPool.TrySpawn(bullet, outters[0].position, (GameObject bulletGo) =>
                {

                    bulletGo.RequireComponent<ParabolaProjectile>().Init(this, weaponTarget);
                }, true);
            }
            // Ammo drops by bulletCount for the whole salvo, and a reload starts only while the
            // host is alive.
            weaponAttr.ammo -= bulletCount;
            if (weaponAttr.ammo <= 0 && !host.UnitId.IsDead)
            {
                StartReload();
            }
            TryPlayFireSound();
            StopFire();
        }

        public override void OnBulletHit(Projectile projectile, RaycastHit hitPoint, Quaternion rotate)
        {
            // A dead host leaves no mine.
            if (host.UnitId.IsDead)
            {
                return;
            }
            // The commander flag selects a different mine prefab.
            var id = "mine1";
            if (attr.specCommander)
            {
                id = "mine1_2";
            }
            EzPool.TrySpawn(id, hitPoint.point, (GameObject go) =>
            {
                var attr = go.RequireComponent<Attr>();
                // this.attr is the weapon's attribute set; the local attr belongs to the spawned
                // mine.
                attr.damage = this.attr.damage;
                if (go.TryGetComponent(out LandmineBehavior landmineBehavior))
                {
                    landmineBehavior.exploseRange = weaponAttr.exploseRange;
                    landmineBehavior.landMineSource = host;
                    if (this.attr.specCommander)
                    {
                        // Knockback applies only to commander mines; a reused mine gets 0
                        // otherwise, so it never keeps a previous value.
                        landmineBehavior.knockbackDist = knockbackDist;
                    }
                    else
                    {
                        landmineBehavior.knockbackDist = 0;
                    }
                    // The opposing team's layer is added and the host's own layer removed, so a
                    // mine never reacts to its own side.
                    if (host.unitTeam == UnitTeam.Friend)
                    {
                        //设置目标
                        landmineBehavior.layerMask = (LayerMask)((int)landmineBehavior.layerMask | enemyMask) & ~friendMask;
                    }
                    else
                    {
                        //设置目标
                        landmineBehavior.layerMask = (LayerMask)((int)landmineBehavior.layerMask | friendMask) & ~enemyMask;
                    }
                    // A pooled mine comes back with the behaviour its last explosion disabled.
                    landmineBehavior.enabled = true;
                }
                // The mine is registered on the same side as its host.
                Unit u = go.GetComponent<Unit>();
                if (host.unitTeam == UnitTeam.Friend)
                {
                    UnitMgr.Instance.AddFriend(u);
                }
                else
                {
                    UnitMgr.Instance.AddEnemy(u);
                }
            }, true);
        }
    }
}
