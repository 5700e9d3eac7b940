/*
 * Beams invincibility onto up to unitCount live heroes of the side this satellite supports.
 * OnEnable fills pool-backed beam objects, each with a LineRenderer. Fire picks distinct random
 * heroes into invinceFriends, gives each Invincible and GuangMingBiHu buffs for duration seconds,
 * and shows the beam with the same index. While isFiring holds, Update re-aims the shown beams at
 * their heroes each frame; StopFire, called by a timed callback after duration, hides the beams,
 * clears invinceFriends and restarts the cooldown.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    public partial class SatelliteInvinceHeroWeapon : Weapon
    {
        /// <summary>
        /// Effect object shown from Fire until StopFire hides it.
        /// </summary>
        public GameObject satellitePar;
        private SatelliteAircraftBehavior satelliteBehavior;
        [Tooltip("枪口")]
        public List<Transform> outters;
        [Tooltip("武器基座")]
        public Transform towerBase;
        [Tooltip("武器炮管")]
        public Transform towerGun;

        public float firstFireCd = 5f;
        /// <summary>
        /// Until the first Fire, IsStateValid uses firstFireCd; OnEnable resets it on each enable.
        /// </summary>
        private bool first = true;

        /// <summary>
        /// Pooled beam objects kept across enables; bulletLineList holds each one's LineRenderer,
        /// and both lists share indices with invinceFriends.
        /// </summary>
        private List<GameObject> bulletGoList = new List<GameObject>();
        private List<LineRenderer> bulletLineList = new List<LineRenderer>();
        /// <summary>
        /// Pool key for the beam; when empty, Fire and Update skip showing and aiming beams.
        /// </summary>
        public string bullet = "satbullet15";

        /// <summary>
        /// Heroes buffed by the current run, without duplicates; StopFire clears it.
        /// </summary>
        private List<Unit> invinceFriends = new List<Unit>();

        // 为了update里面的时候能够让bullet的特效一直有方向
        private Vector3 bulletLineScale = Vector3.one;

        public override bool Aim()
        {
            return true;
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            first = true; //第一次发射
            bulletLineScale = Vector3.one;
            // Beams are spawned only to fill the lists up to unitCount, so repeated enables
            // reuse the beams already held.
            satelliteBehavior = host.GetComponent<SatelliteAircraftBehavior>();
            SatelliteInvinceHeroWeaponAttr satelliteInvinceHeroWeaponAttr = (SatelliteInvinceHeroWeaponAttr)weaponAttr;
            for (int i = bulletGoList.Count; i < satelliteInvinceHeroWeaponAttr.unitCount; i++)
            {
                // Each spawned beam starts hidden and is only shown by Fire for a target with the
                // same index.
                EzPool.TrySpawn(bullet, Vector3.zero, (GameObject go) =>
                {
                    bulletGoList.Add(go);
                    go.gameObject.SetActive(false);
                    bulletLineList.Add(go.GetComponent<LineRenderer>());
                });
            }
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
            // After the first run the cooldown is fireRate / attr.speed; fireRate 6 and speed 1.5
            // give 4 seconds.
            return Time.time - lastFireTime >= weaponAttr.fireRate / attr.speed;
        }

        //得到自己人中所有的英雄
        public List<Unit> CheckHaveHero()
        {
            // Reads enemies instead of friends in PvP when targetTeam is Friend, and keeps only
            // units tagged Hero, dead or alive.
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
            // !isFiring keeps a new run from starting before StopFire ends the current one.
            if (Time.time - lastStartFireTime >= fireActionTime && !isFiring)
            {
                //先检查是否存在英雄我方英雄，如果不存在的话，直接返回。
                if (CheckHaveHero().Count == 0)
                {
                    // With no hero the run ends at once and the cooldown restarts from now.
                    StopFire();
                    lastFireTime = Time.time;
                    return;
                }
                satelliteBehavior.isAnotherMove = true;
                isFiring = true;
                satellitePar.SetActive(true);
                //现在可以保证开火的时候有可能会是存在的了
                SatelliteInvinceHeroWeaponAttr satelliteInvinceHeroWeaponAttr = (SatelliteInvinceHeroWeaponAttr)weaponAttr;
                // Candidates are rebuilt with null and dead units dropped, so this list can be
                // empty even after the hero check passed.
                List<Unit> units = UnitMgr.Instance.friends;
                if (Spawner.Instance.IsPvp && targetTeam == UnitTeam.Friend)
                {
                    units = UnitMgr.Instance.enemies;
                }
                List<Unit> tempHeroUnits = new List<Unit>();
                foreach (Unit unit in units)
                {
                    if (unit != null && !unit.UnitId.IsDead && Util.HasTag(unit.unitTag, UnitTag.Hero))
                    {
                        tempHeroUnits.Add(unit);
                    }
                }
                // 开始挑选目标
                HashSet<int> selectIndexHashSet = new HashSet<int>();
                // Draws distinct random indices until unitCount targets are chosen or every
                // candidate is used. With unitCount 3 and 2 live heroes it picks both, and with 0
                // live heroes it breaks at once, so the do-while cannot spin forever.
                for (int i = 0; i < satelliteInvinceHeroWeaponAttr.unitCount; i++)
                {
                    if (selectIndexHashSet.Count >= tempHeroUnits.Count)
                    {
                        break;
                    }
                    int selectIndex;
                    do
                    {
                        selectIndex = Random.Range(0, tempHeroUnits.Count);
                    } while (selectIndexHashSet.Contains(selectIndex));
                    selectIndexHashSet.Add(selectIndex);
                    Unit unit = tempHeroUnits[selectIndex];
                    if (unit != null)
                    {
                        // The Contains check keeps a hero from being listed twice, so each hero
                        // gets one beam.
                        if (invinceFriends.Count == 0 || !invinceFriends.Contains(unit))
                        {
                            invinceFriends.Add(unit);
                        }
                    }
                }
                // Index i also selects the beam, so beam i stays tied to invinceFriends[i]; this
                // relies on OnEnable having filled the beam lists up to unitCount.
                for (int i = 0; i < invinceFriends.Count; i++)
                {
                    Unit friendUnit = invinceFriends[i];
                    if (friendUnit != null && !friendUnit.UnitId.IsDead)
                    {
                        // Units also tagged Soldier get neither buff nor beam.
                        if (!Util.HasTag(friendUnit.unitTag, UnitTag.Soldier))
                        {
                            BuffMgr unitBuffMgr = friendUnit.RequireComponent<BuffMgr>();
                            unitBuffMgr.AddBuff(new BuffArgs { duration = satelliteInvinceHeroWeaponAttr.duration, type = BuffType.Invincible });
                            unitBuffMgr.AddBuff(new BuffArgs { duration = satelliteInvinceHeroWeaponAttr.duration, type = BuffType.GuangMingBiHu });
                            Vector3 targetPostion = friendUnit.GetPosition(GetSeed());
                            if (!string.IsNullOrEmpty(bullet))
                            {
                                if (bulletGoList[i] != null)
                                {
                                    bulletGoList[i].SetActive(true); //打开这一条激光
                                    bulletGoList[i].transform.parent = host.transform; //让飞机销毁时也能把激光销毁了
                                }
                                LineRenderer newLine = bulletLineList[i];
                                if (newLine != null)
                                {
                                    // The beam's local z scale becomes the muzzle-to-target
                                    // distance, so 8 units gives (1, 1, 8); the beam is then
                                    // placed at the first muzzle and turned toward the hero.
                                    bulletLineScale.z = Vector3.Distance(outters[0].position, targetPostion);
                                    newLine.transform.localScale = bulletLineScale;
                                    newLine.transform.position = outters[0].position;
                                    newLine.transform.LookAt(targetPostion);
                                }
                            }
                        }
                    }
                }
                //开火时间到后结束射击
                Util.RunCoroutine(this, satelliteInvinceHeroWeaponAttr.duration, () =>
                {
                    // Ends the run after the same duration given to the buffs.
                    StopFire();
                });
            }
        }

        public override void StopFire()
        {
            base.StopFire();
            // Stamping lastFireTime here means every ended run, timed or early, starts the
            // cooldown from that moment.
            lastFireTime = Time.time;
            // 可以将飞机状态恢复到之前运行的状态
            satelliteBehavior.isAnotherMove = false;
            // 关闭武器特效
            satellitePar.SetActive(false);
            for (int i = 0; i < bulletGoList.Count; i++)
            {
                GameObject bulletGo = bulletGoList[i];
                if (bulletGo != null)
                {
                    bulletGo.SetActive(false); //把激光收了
                }
            }
            // Clearing the list stops Update's re-aiming and lets the next Fire start from an
            // empty set.
            invinceFriends.Clear();
        }

        protected void Update()
        {
            if (!string.IsNullOrEmpty(bullet))
            {
                //获取自己人中随机个的buff目标，让激光命中它们
                if (invinceFriends.Count > 0 && isFiring)
                {
                    // Each frame beam i follows hero i; a hidden beam, or one whose hero died,
                    // keeps its last placement.
                    for (int i = 0; i < invinceFriends.Count; i++)
                    {
                        UnitId unitId = invinceFriends[i].GetComponent<Unit>().UnitId;
                        GameObject bulletGo = bulletGoList[i];
                        if (bulletGo != null && bulletGo.activeSelf && unitId != null && !unitId.IsDead)
                        {
                            Vector3 targetPostion = unitId.unit.GetPosition(GetSeed());
                            bulletGo.transform.LookAt(targetPostion);
                            LineRenderer newLine = bulletLineList[i];
                            if (newLine != null)
                            {
                                // bulletLineScale is a shared struct field, so its z is rewritten
                                // for each beam and then copied into that beam's localScale.
                                bulletLineScale.z = Vector3.Distance(outters[0].position, targetPostion);
                                newLine.transform.localScale = bulletLineScale;
                                newLine.transform.position = outters[0].position;
                                newLine.transform.LookAt(targetPostion);
                            }
                        }
                    }
                }
            }
        }
    }
}
