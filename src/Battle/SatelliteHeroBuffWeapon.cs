/*
 * Flies the satellite host to a random hero on the side it supports and hovers above it. For
 * heroWeaponAttr.duration it gives that hero a damage-percent buff and scales down its first
 * weapon's reload time and fire rate. Fire only picks the hero and raises isFlying; Update moves
 * the host, applies the effects on arrival and keeps tracking the hero while isParticleExist
 * holds. A timed Util.RunCoroutine callback restores the weapon values and calls StopFire, while
 * the death check in Update ends the run early and cancels pending callbacks with
 * StopAllCoroutines.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    public class SatelliteHeroBuffWeapon : Weapon
    {
        private SatelliteAircraftBehavior aircraftBehavior;

        /// <summary>
        /// Copied once in Awake from the host's SatelliteAircraftBehavior, so later changes there
        /// do not reach this weapon.
        /// </summary>
        private float rotateSpeed;
        private float moveSpeed;

        private SatelliteHeroBuffWeaponAttr heroWeaponAttr;

        /// <summary>
        /// True from Fire until the host reaches the point above heroUnit or the hero dies; while
        /// true, Update steers the host toward that point.
        /// </summary>
        private bool isFlying;

        private Unit heroUnit;
        private Vector3 targetHeroPos;

        //卫星展示图标
        public GameObject satelliteGo;

        // 如果伤害持续时间完成的话，就会将这个值置为false,
        private bool isParticleExist;

        // 第一次伤害cd
        public float firstFireCd = 5f;
        /// <summary>
        /// Until the first Fire, IsStateValid uses firstFireCd instead of the regular cooldown;
        /// OnEnable sets it back to true on each enable.
        /// </summary>
        private bool first = true;

        /// <summary>
        /// Added to the hero's y to get the point the host hovers at.
        /// </summary>
        private float intervalHeight = 7f;

        public override bool Aim(Vector3 targetVector)
        {
            return true;
        }

        protected override void Awake()
        {
            base.Awake();
            // The host must carry a SatelliteAircraftBehavior; its speeds are read here and its
            // isAnotherMove flag is set during each run.
            aircraftBehavior = host.GetComponent<SatelliteAircraftBehavior>();
            rotateSpeed = aircraftBehavior.rotateSpeed;
            moveSpeed = aircraftBehavior.moveSpeed;
            isFlying = false;
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            first = true; //第一次发射
        }
        public override bool CanFire()
        {
            return IsStateValid() && Spawner.Instance.IsNotEditMode() && CheckHaveHero().Count >= 0;
        }
        public override bool IsStateValid()
        {
            if (first)
            {
                return Time.time - lastFireTime >= firstFireCd;
            }
            // After the first run the cooldown is fireRate divided by attr.speed, counted from
            // lastFireTime; fireRate 10 and speed 2 give 5 seconds.
            return Time.time - lastFireTime >= weaponAttr.fireRate / attr.speed;
        }

        //得到自己人中所有的英雄
        public List<Unit> CheckHaveHero()
        {
            // Starts from friends, but in PvP a weapon whose targetTeam is Friend reads enemies
            // instead; only units tagged Hero are kept.
            List<Unit> units = UnitMgr.Instance.friends;
            // 由于攻击机制不同，这里就用了权宜之计改变了enemy的攻击目标
            // 但是这样做仍然不太能改变获取的效果，只能再构造一个函数了。
            if (Spawner.Instance.IsPvp && targetTeam == UnitTeam.Friend)
            {
                units = UnitMgr.Instance.enemies;
            }
            List<Unit> resultUnits = new List<Unit>();
            for (int i = 0; i < units.Count; i++)
            {
                Unit unit = units[i];
                if (Util.HasTag(unit.unitTag, UnitTag.Hero))
                {
                    resultUnits.Add(unit);
                }
            }
            return resultUnits;
        }
        public override void Fire()
        {
            first = false;
            heroWeaponAttr = (SatelliteHeroBuffWeaponAttr)weaponAttr;
            // 使用加速卫星的特殊点就是，开火时间持续性，不可打断
            if (Time.time - lastStartFireTime >= heroWeaponAttr.duration && !isFiring)
            {
                //先检查是否存在英雄我方英雄，如果不存在的话，直接返回。
                List<Unit> units = CheckHaveHero();
                // With no hero, StopFire plus a fresh lastFireTime make the weapon wait a full
                // cooldown before trying again.
                if (units.Count == 0)
                {
                    StopFire();
                    lastFireTime = Time.time;
                    return;
                }
                // The int overload of Random.Range excludes the upper bound, so index lies in 0 to
                // Count - 1.
                int index = Random.Range(0, units.Count);
                target = units[index].UnitId; //设置目标就是随机找一个目标
                // 前提是有我方英雄才能使用
                // 这里再取人的时候，设置了一个高度，每个人的高度都不一样
                // 但是其基本都在地图上方
                if (target != null)
                {
                    heroUnit = target.unit;
                    targetHeroPos = heroUnit.transform.position;
                    targetHeroPos.y = heroUnit.transform.position.y + intervalHeight;
                }

                // 然后就将期置为开火状态
                isFiring = true;
                // isAnotherMove stays true until the timed callback set on arrival or the death
                // check in Update clears it.
                aircraftBehavior.isAnotherMove = true;
                isFlying = true;
            }
        }

        public void Update()
        {
            if (isFlying) // 如果处于飞行状态，就执行让飞行器飞向目标位置的操作，然后得到buff后悬浮在目标上方
            {
                targetHeroPos = heroUnit.transform.position;
                targetHeroPos.y = heroUnit.transform.position.y + intervalHeight;
                Quaternion targetRotation = Quaternion.LookRotation(targetHeroPos - host.transform.position);
                host.transform.rotation = Quaternion.RotateTowards(host.transform.rotation, targetRotation, rotateSpeed * Time.deltaTime);
                // Enemy satellites move faster while the spawner is provoking: with
                // EnemyMoveIncreaseReate 0.5 the speed is 1.5 times moveSpeed, and each step is
                // then scaled by 0.8.
                float curMoveSpeed = Spawner.Instance.isProvoking && host.unitTeam == UnitTeam.Enemy ? moveSpeed * (1 + Spawner.Instance.EnemyMoveIncreaseReate) : moveSpeed;
                host.transform.position = Vector3.MoveTowards(host.transform.position, targetHeroPos, 0.8f * curMoveSpeed * Time.deltaTime);
                // Arrival compares the ToVector2 forms of both points within 0.1 units; clearing
                // isFlying inside makes this block run once per Fire.
                if (Vector2.Distance(targetHeroPos.ToVector2(), host.transform.position.ToVector2()) <= 0.1f)
                {
                    // isParticleExist keeps the host following the hero for duration seconds after
                    // arrival.
                    isParticleExist = true;
                    Util.RunCoroutine(this, heroWeaponAttr.duration, () =>
                    {
                        isParticleExist = false;
                    });
                    satelliteGo.transform.rotation = Quaternion.identity;
                    if (anim != null)
                    {
                        anim.TryPlay(animName);
                    }
                    lastStartFireTime = Time.time;
                    isFlying = false;
                    heroUnit.RequireComponent<BuffMgr>().AddBuff(new BuffArgs() { type = BuffType.AddDamagePercent, value = heroWeaponAttr.damageRate, duration = heroWeaponAttr.duration });
                    // 如果想获得对方的涡轮的话，也可以用Unit里面的public List<Weapon> weapons;
                    WeaponAttr heroMainWeapon = heroUnit.weapons[0].GetComponent<WeaponAttr>();
                    // The hero's original values are saved before scaling so the callback can
                    // restore them; reloadSpeedRate 0.2 turns a 2 s reload into 1.6 s.
                    float heroReloadtime = heroMainWeapon.reloadTime;
                    float heroFirerate = heroMainWeapon.fireRate;
                    heroMainWeapon.reloadTime = (1 - heroWeaponAttr.reloadSpeedRate) * heroReloadtime;
                    heroMainWeapon.fireRate = (1 - heroWeaponAttr.reloadSpeedRate) * heroFirerate;
                    // After duration this restores the hero's weapon, releases the aircraft and
                    // starts the cooldown; the death check's StopAllCoroutines cancels it if the
                    // hero dies first.
                    Util.RunCoroutine(this, heroWeaponAttr.duration, () =>
                    {
                        heroMainWeapon.reloadTime = heroReloadtime;
                        heroMainWeapon.fireRate = heroFirerate;
                        aircraftBehavior.isAnotherMove = false;
                        StopFire();
                        lastFireTime = Time.time;
                    });
                }
            }
            // Also runs on the arrival frame, keeping the host's heading and position on the point
            // above the hero.
            if (isParticleExist)
            {
                if (anim != null)
                {
                    anim.TryPlay(animName);
                }
                Vector3 targetHeroPos = heroUnit.transform.position;
                targetHeroPos.y = heroUnit.transform.position.y + intervalHeight;
                Quaternion targetRotation = Quaternion.LookRotation(targetHeroPos - host.transform.position);
                host.transform.rotation = Quaternion.RotateTowards(host.transform.rotation, targetRotation, rotateSpeed * Time.deltaTime);
                float curMoveSpeed = Spawner.Instance.isProvoking && host.unitTeam == UnitTeam.Enemy ? moveSpeed * (1 + Spawner.Instance.EnemyMoveIncreaseReate) : moveSpeed;
                host.transform.position = Vector3.MoveTowards(host.transform.position, targetHeroPos, 0.8f * curMoveSpeed * Time.deltaTime);
            }
            if (isFiring)
            {
                // Ends the run as soon as the chosen hero is missing or dead, whether the host is
                // still flying or already hovering.
                if (heroUnit == null || heroUnit.UnitId == null || heroUnit.UnitId.IsDead)
                {
                    isParticleExist = false;
                    isFlying = false;
                    StopAllCoroutines(); //如果发现开火的目标死亡了，则恢复之前的动作，然后停止运行携程，避免又过了一段时间后又运行之前携程里满含的动作。
                    aircraftBehavior.isAnotherMove = false;
                    if (anim != null)
                    {
                        anim.TryPlay(standAnimName);
                    }
                    StopFire();
                    lastFireTime = Time.time;
                }
            }
        }
    }
}
