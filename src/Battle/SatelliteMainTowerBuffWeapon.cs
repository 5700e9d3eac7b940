/*
 * Flies the satellite host to a fixed point and looks up the unit standing at a matching lookup
 * point. For mainTowerWeaponAttr.duration it gives that unit a damage-percent buff and a shorter
 * reload time on its first weapon. Fire chooses the flight point, lookup point and unit list by
 * PvP side and raises isFlying. Update moves the host and, on arrival, does the lookup, applies
 * the effects and schedules a Util.RunCoroutine callback. That callback restores the reload time,
 * clears isAnotherMove and starts the cooldown through StopFire and lastFireTime.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    public class SatelliteMainTowerBuffWeapon : Weapon
    {
        private SatelliteAircraftBehavior aircraftBehavior;

        private bool isFlying;

        private float rotateSpeed;
        private float moveSpeed;
        private List<Unit> friends;

        private SatelliteMainTowerBuffWeaponAttr mainTowerWeaponAttr;

        /// <summary>
        /// The flight target; checkPos holds the point a unit must be within 0.1 of to be taken as
        /// the tower. Fire resets both on each run.
        /// </summary>
        private Vector3 mainTowerPos = new Vector3(0, 12, 0);
        private Vector2 checkPos = new Vector2(0, 0);

        public GameObject sateliteGo;

        // 第一次伤害cd
        public float firstFireCd = 5f;
        /// <summary>
        /// Until the first Fire, IsStateValid uses firstFireCd; OnEnable resets it on each enable.
        /// </summary>
        private bool first = true;

        public override bool Aim()
        {
            return true;
        }

        public override bool Aim(Vector3 targetVector)
        {
            return true;
        }

        protected override void Awake()
        {
            base.Awake();
            aircraftBehavior = host.GetComponent<SatelliteAircraftBehavior>();
            rotateSpeed = aircraftBehavior.rotateSpeed;
            moveSpeed = aircraftBehavior.moveSpeed;
            // Cast once and cached, so weaponAttr must already be a
            // SatelliteMainTowerBuffWeaponAttr when Awake runs.
            mainTowerWeaponAttr = (SatelliteMainTowerBuffWeaponAttr)weaponAttr;
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            first = true; //第一次发射
        }

        public override bool CanFire()
        {
            return IsStateValid() && (Spawner.Instance.IsNotEditMode());
        }

        public override bool IsStateValid()
        {
            if (first)
            {
                return Time.time - lastFireTime >= firstFireCd;
            }
            return Time.time - lastFireTime >= weaponAttr.fireRate / attr.speed;
        }

        public override void Fire()
        {
            first = false;
            // 开始飞行动作
            if (Time.time - lastStartFireTime >= fireActionTime && !isFiring)
            {
                // isFiring blocks another run until StopFire.
                isFiring = true;
                checkPos = new Vector2(0, 0);
                mainTowerPos = new Vector3(0, 12, 0);
                // friends holds the manager's list itself and is searched again on arrival.
                friends = UnitMgr.Instance.friends;
                // In PvP with targetTeam Friend, the enemy list and the points at z = 20 are used
                // instead.
                if (Spawner.Instance.IsPvp && targetTeam == UnitTeam.Friend)
                {
                    mainTowerPos = new Vector3(0, 12, 20);
                    checkPos = new Vector2(0, 20);
                    friends = UnitMgr.Instance.enemies;
                }
                //不能够被其他的状态打断
                aircraftBehavior.isAnotherMove = true;
                isFlying = true;
            }
        }

        public void Update()
        {
            if (isFlying)
            {
                Vector3 curPos = host.transform.position;
                // curPos is read before moving, so the arrival test uses the frame's starting
                // position.
                Quaternion targetRotation = Quaternion.LookRotation(mainTowerPos - curPos);
                host.transform.rotation = Quaternion.RotateTowards(host.transform.rotation, targetRotation, rotateSpeed * Time.deltaTime);
                float curMoveSpeed = Spawner.Instance.isProvoking && host.unitTeam == UnitTeam.Enemy ? moveSpeed * (1 + Spawner.Instance.EnemyMoveIncreaseReate) : moveSpeed;
                host.transform.position = Vector3.MoveTowards(curPos, mainTowerPos, 0.8f * curMoveSpeed * Time.deltaTime);
                // Arrival needs the ToVector2 forms within 0.1 units; clearing isFlying makes this
                // block run once per Fire.
                if (Vector2.Distance(mainTowerPos.ToVector2(), curPos.ToVector2()) <= 0.1f)
                {
                    if (anim != null)
                    {
                        anim.TryPlay(animName);
                    }
                    sateliteGo.transform.rotation = Quaternion.identity;
                    lastStartFireTime = Time.time;
                    isFlying = false;
                    //找到主塔去增加它的属性
                    for (int i = 0; i < friends.Count; i++)
                    {
                        Unit unit = friends[i];
                        // The first unit within 0.1 of checkPos becomes the target.
                        if (Vector2.Distance(unit.transform.position.ToVector2(), checkPos) < 0.1)
                        {
                            target = unit.UnitId;
                            break;
                        }
                    }
                    // 如果没找到
                    if (target == null)
                    {
                        // With no unit at the point, the run ends at once and waits a full
                        // cooldown.
                        aircraftBehavior.isAnotherMove = false;
                        StopFire();
                        lastFireTime = Time.time;
                        return;
                    }
                    //增加我方主塔的属性，增伤
                    Unit mainTowerUnit = target.unit;
                    mainTowerUnit.RequireComponent<BuffMgr>().AddBuff(new BuffArgs { type = BuffType.AddDamagePercent, value = mainTowerWeaponAttr.damageRate, duration = mainTowerWeaponAttr.duration });
                    // 武器装填时间缩短
                    WeaponAttr mainTowerWeapon = mainTowerUnit.weapons[0].GetComponent<WeaponAttr>();
                    // The original is saved for the callback; reloadSpeedRate 0.25 turns a 4 s
                    // reload into 3 s until it is restored.
                    float mainTowerReloadTime = mainTowerWeapon.reloadTime;
                    mainTowerWeapon.reloadTime = (1 - mainTowerWeaponAttr.reloadSpeedRate) * mainTowerReloadTime;
                    // After duration, releases the aircraft, starts the cooldown and restores the
                    // tower weapon's reload time.
                    Util.RunCoroutine(this, mainTowerWeaponAttr.duration, () =>
                    {
                        aircraftBehavior.isAnotherMove = false;
                        StopFire();
                        lastFireTime = Time.time;
                        mainTowerWeapon.reloadTime = mainTowerReloadTime;
                    });
                }
            }
        }
    }
}
