/*
 * Moves an airship at a fixed height toward a chosen friendly unit and drops a bomb projectile at
 * a fixed interval. OnEnable lifts it to height, faces it at the origin and clears its target and
 * fire timer. Each unpaused, unstunned frame UpdateAirshipBomb drops a dead target and picks a new
 * one when needed. It then moves toward that target and periodically spawns "aerialbomb1" at the
 * first weapon outlet, passing the weapon and the current target to its BombLineProjectile.
 */
using UnityEngine;

namespace Battle
{
    public class AirshipBombBehavior : BaseBehavior
    {
        private float time;
        private RangeWeapon weapon;
        private WeaponAttr weaponAttr;
        public float moveSpeed = 1;
        private float initMoveSpeed = 1;
        public float height = 9;
        private float rotateSpeed = 30f;
        private float fireRate = 2f;
        private Vector3 moveDir;
        private UnitId target;

        public override void Awake()
        {
            base.Awake();
            // The first weapon must be a RangeWeapon; the cast throws otherwise.
            weapon = (RangeWeapon)host.weapons[0];
        }

        void Update()
        {
            if (Pause())
            {
                return;
            }

            if (isPause)
            {
                return;
            }

            if (UpdateStun())
            {
                return;
            }

            UpdateAirshipBomb();
        }

        private void OnEnable()
        {
            var a = transform.position;
            a = new Vector3(a.x, height, a.z);
            transform.position = a;
            transform.LookAt(Vector3.zero);
            // Clearing time and target here gives each enable a fresh target search and a full
            // fire interval.
            time = 0;
            var b = new Vector3(0, height, 0);
            var dir = (b - a).normalized;
            moveDir = dir;
            target = null;
            initMoveSpeed = moveSpeed;
        }

        public bool UpdateAirshipBomb()
        {
            if (target != null && target.IsDead)
            {
                target = null;
            }

            if (target == null)
            {
                for (var i = 0; i < UnitMgr.Instance.friends.Count; i++)
                {
                    var friend = UnitMgr.Instance.friends[i];
                    // First choice is a friend whose ToVector2 position lies within 0.1 of the 2D
                    // origin; the loop takes the first such friend in list order.
                    if (Vector2.Distance(friend.transform.position.ToVector2(), Vector2.zero) < 0.1)
                    {
                        target = friend.UnitId;
                        break;
                    }
                }

                if (target == null)
                {
                    // Without such a friend, UnitMgr.FindUnit picks one with these filters.
                    target = UnitMgr.Instance.FindUnit(UnitTeam.Friend, UnitTag.Land, UnitTag.Soldier | UnitTag.Hero,
                        TargetRule.None, 10);
                }
            }

            // With no target at all, it heads for the point above the origin.
            var targetPos = Vector3.zero;
            if (target != null)
            {
                targetPos = target.unit.transform.position;
            }

            targetPos.y = height;
            // The provoking boost applies only to enemy-team airships; e.g. moveSpeed 1 at
            // deltaTime 0.02 gives a step of 0.02.
            var speed = (Spawner.Instance.isProvoking && host.unitTeam == UnitTeam.Enemy
                ? moveSpeed * (1 + Spawner.Instance.EnemyMoveIncreaseReate)
                : moveSpeed)  * Time.deltaTime;
            // Snapping when closer than one step keeps it from overshooting and oscillating around
            // the target.
            if (Vector3.Distance(transform.position, targetPos) < speed)
            {
                transform.position = targetPos;
            }
            else
            {
                transform.position += speed * (targetPos - transform.position).normalized;
                transform.rotation = Quaternion.RotateTowards(transform.rotation,
                    Quaternion.LookRotation(targetPos - transform.position), rotateSpeed * Time.deltaTime);
            }

            time += Time.deltaTime;
            // time resets to 0 rather than dropping by fireRate, so any time past 2 is discarded
            // and each drop waits for the first frame after 2 have passed.
            if (time > fireRate)
            {
                // Copying to a local makes the callback use the target held now, not whatever the
                // field holds when the callback runs.
                var weaponTarget = target;
                EzPool.TrySpawn("aerialbomb1", weapon.outters[0].position,
                    (GameObject item) => { item.RequireComponent<BombLineProjectile>().Init(weapon, weaponTarget); },
                    true);
                time = 0;
            }

            return true;
        }
    }
}
