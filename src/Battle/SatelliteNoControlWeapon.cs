/*
 * Gives control immunity to up to unitCount live towers and heroes on the side this satellite
 * supports, first removing any Stun or Blackhole buff they carry. OnEnable fills index-matched
 * lists of pooled beam objects and their ParticleSystemRenderers. Fire picks distinct random
 * targets into noControlFriends, buffs them for duration seconds, points beam i at target i and
 * spawns a timed effect on each. Update keeps live targets' beams aimed each frame, and StopFire,
 * called by a timed callback after duration, hides the beams, clears the list and restarts the
 * cooldown.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Battle
{
    public class SatelliteNoControlWeapon : Weapon
    {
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
        /// Pooled beam objects kept across enables; bulletPsrList holds each one's
        /// ParticleSystemRenderer, and both share indices with noControlFriends.
        /// </summary>
        private List<GameObject> bulletGoList = new List<GameObject>();
        private List<ParticleSystemRenderer> bulletPsrList = new List<ParticleSystemRenderer>();
        /// <summary>
        /// Pool key for the beam; when empty, Fire skips beams and the hit effect, and Update does
        /// nothing.
        /// </summary>
        public string bullet = "satbullet12";

        /// <summary>
        /// Towers and heroes covered by the current run, without duplicates; StopFire clears it.
        /// </summary>
        private List<Unit> noControlFriends = new List<Unit>();

        public override bool Aim(Vector3 targetVector)
        {
            return true;
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            first = true; //第一次发射
            satelliteBehavior = host.GetComponent<SatelliteAircraftBehavior>();
            SatelliteNoControlWeaponAttr satelliteNoControlWeaponAttr = (SatelliteNoControlWeaponAttr)weaponAttr;
            // Beams are spawned only to fill the lists up to unitCount, so repeated enables
            // reuse the beams already held.
            for (int i = bulletGoList.Count; i < satelliteNoControlWeaponAttr.unitCount; i++)
            {
                EzPool.TrySpawn(bullet, Vector3.zero, (GameObject go) =>
                  {
                      // Each spawned beam starts hidden and is shown by Fire only for a target
                      // with the same index.
                      bulletGoList.Add(go);
                      go.gameObject.SetActive(false);
                      bulletPsrList.Add(go.GetComponent<ParticleSystemRenderer>());
                  });
            }
        }
        public override bool CanFire()
        {
            return IsStateValid() && Spawner.Instance.IsNotEditMode();
        }
        public override bool IsStateValid()
        {
            if (first)
            {
                return Time.time - lastFireTime >= firstFireCd;
            }
            // After the first run, readiness falls back to the base Weapon rule.
            return base.IsStateValid();
        }

        public override void Fire()
        {
            first = false;
            // lastStartFireTime is set below on each start, so fireDuration is measured from the
            // previous run's start; !isFiring also blocks overlap.
            if (Time.time - lastStartFireTime >= fireDuration && !isFiring)
            {
                SatelliteNoControlWeaponAttr satelliteNoControlWeaponAttr = (SatelliteNoControlWeaponAttr)weaponAttr;
                // 开始释放武器后，就需要开启一定的持续时间
                lastStartFireTime = Time.time;
                satelliteBehavior.isAnotherMove = true;
                isFiring = true;
                // 计算获取最基本的buff目标控制目标
                List<Unit> units = UnitMgr.Instance.friends;
                // In PvP with targetTeam Friend the enemy list is used instead.
                if (Spawner.Instance.IsPvp && targetTeam == UnitTeam.Friend)
                {
                    units = UnitMgr.Instance.enemies;
                }
                List<Unit> tempUnits = new List<Unit>();
                foreach (Unit unit in units)
                {
                    // Null and dead units are dropped; both towers and heroes qualify.
                    if (unit != null && !unit.UnitId.IsDead)
                    {
                        if (Util.HasTag(unit.unitTag, UnitTag.Tower) || Util.HasTag(unit.unitTag, UnitTag.Hero))
                        {
                            tempUnits.Add(unit);
                        }
                    }
                }
                // 开始挑选目标
                HashSet<int> selectIndexHashSet = new HashSet<int>();
                // Draws distinct random indices until unitCount targets are chosen or every
                // candidate is used. With unitCount 4 and 6 candidates it picks 4, and with none
                // it breaks at once, so the do-while cannot spin forever.
                for (int i = 0; i < satelliteNoControlWeaponAttr.unitCount; i++)
                {
                    if (selectIndexHashSet.Count >= tempUnits.Count)
                    {
                        break;
                    }
                    int selectIndex;
                    do
                    {
                        selectIndex = Random.Range(0, tempUnits.Count);
                    } while (selectIndexHashSet.Contains(selectIndex));
                    selectIndexHashSet.Add(selectIndex);
                    Unit unit = tempUnits[selectIndex];
                    if (unit != null)
                    {
                        // Contains keeps one entry, and so one beam, per unit.
                        if (noControlFriends.Count == 0 || !noControlFriends.Contains(unit))
                        {
                            noControlFriends.Add(unit);
                        }
                    }
                }
                for (int i = 0; i < noControlFriends.Count; i++)
                {
                    // 设置buff
                    Unit unit = noControlFriends[i];
                    if (unit != null && !unit.UnitId.IsDead)
                    {
                        if (Util.HasTag(unit.unitTag, UnitTag.Tower) || Util.HasTag(unit.unitTag, UnitTag.Hero))
                        {
                            BuffMgr unitBuffMgr = unit.RequireComponent<BuffMgr>();
                            // 如果有控制buff的话，将控制buff给取消了
                            if (unitBuffMgr.HasBuff(BuffType.Stun) || unitBuffMgr.HasBuff(BuffType.Blackhole))
                            {
                                // Each buff is fetched and removed on its own, so a unit with
                                // either one or both ends with neither.
                                Buff stunBuff = unitBuffMgr.GetBuff(BuffType.Stun);
                                Buff blackBuff = unitBuffMgr.GetBuff(BuffType.Blackhole);
                                if (stunBuff != null)
                                {
                                    unitBuffMgr.RemoveBuff(stunBuff);
                                }
                                if (blackBuff != null)
                                {
                                    unitBuffMgr.RemoveBuff(blackBuff);
                                }
                            }
                            // Immunity is added only after any Stun or Blackhole is removed, and
                            // lasts as long as the run.
                            unitBuffMgr.AddBuff(new BuffArgs { duration = satelliteNoControlWeaponAttr.duration, type = BuffType.ImmuneControl });
                            Vector3 targetPos = unit.GetPosition(GetSeed());
                            // 武器特效开始
                            if (!string.IsNullOrEmpty(bullet))
                            {
                                // Index i also selects the beam, relying on OnEnable having filled
                                // the lists up to unitCount.
                                if (bulletGoList[i] != null)
                                {
                                    bulletGoList[i].SetActive(true); //打开这一条激光
                                    bulletGoList[i].transform.parent = host.transform; //让飞机销毁时也能把激光销毁了
                                }
                                ParticleSystemRenderer psr = bulletPsrList[i]; //修改粒子发射器拿到的枪口位置
                                if (psr != null)
                                {
                                    // lengthScale is set to the muzzle-to-target distance, then
                                    // the renderer moves to the first muzzle and faces the target.
                                    psr.lengthScale = Vector3.Distance(outters[0].position, targetPos);
                                    psr.transform.position = outters[0].position;
                                    psr.transform.LookAt(targetPos);
                                }
                                // The hit effect is only spawned when bullet is not empty.
                                OnBulletHitTarget(unit, satelliteNoControlWeaponAttr.duration);
                            }
                        }
                    }
                }
                Util.RunCoroutine(this, satelliteNoControlWeaponAttr.duration, () =>
                {
                    // Ends the run after the same duration given to the immunity buffs.
                    StopFire();
                });
            }
        }

        public override void StopFire()
        {
            base.StopFire();
            // Every end of a run restarts the cooldown from this moment.
            lastFireTime = Time.time;
            // 可以将飞机状态恢复到之前运行的状态
            satelliteBehavior.isAnotherMove = false;
            for (int i = 0; i < bulletGoList.Count; i++)
            {
                GameObject bulletGo = bulletGoList[i];
                if (bulletGo != null)
                {
                    bulletGo.SetActive(false); //把激光收了
                }
            }
            // Clearing the list stops Update's re-aiming.
            noControlFriends.Clear();
        }

        protected void Update()
        {
            // Only does work between Fire and StopFire, while noControlFriends holds targets.
            if (!string.IsNullOrEmpty(bullet) && noControlFriends.Count > 0)
            {
                for (int i = 0; i < noControlFriends.Count; i++)
                {
                    // Null or dead targets are skipped, so their beams keep their last direction.
                    if (noControlFriends[i] == null || noControlFriends[i].UnitId.IsDead)
                    {
                        continue;
                    }
                    UnitId unitId = noControlFriends[i].GetComponent<Unit>().UnitId;
                    GameObject bulletGo = bulletGoList[i];
                    Vector3 targetPos = unitId.unit.GetPosition(GetSeed());
                    if (bulletGo != null && bulletGo.activeSelf && unitId != null && !unitId.IsDead)
                    {
                        bulletGo.transform.LookAt(targetPos);
                    }
                    // The renderer is re-aimed whether or not the beam object is active.
                    ParticleSystemRenderer psr = bulletPsrList[i];
                    if (psr != null)
                    {
                        psr.lengthScale = Vector3.Distance(outters[0].position, targetPos);
                        psr.transform.position = outters[0].position;
                        psr.transform.LookAt(targetPos);
                    }
                }
            }
        }

        /// <summary>
        /// Spawns the pooled effect at the target's position and passes duration to its AutoDespawn
        /// component's Time.
        /// </summary>
        public void OnBulletHitTarget(Unit target, float duration)
        {
            EzPool.TrySpawn("cure_sat12", target.transform.position, (GameObject go) =>
            {
                go.GetComponent<AutoDespawn>().Time = duration;
            });
        }
    }
}
