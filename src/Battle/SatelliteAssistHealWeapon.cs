/*
 * Runs a beam heal. After a first-shot delay, each firing cycle takes the units that
 * UnitMgr.FindHealthRateLowerCount returns for targetTeam and the attribute's unitCount. It
 * stretches a pooled particle beam from the first muzzle to each of those units and tweens a heal
 * into each unit's Health over fireDuration. OnEnable pre-spawns the beams into two parallel lists
 * that are indexed like chooseUnitHealths, and Fire starts beams and heals once per cycle, guarded
 * by fired. Update keeps the beams aimed at moving targets while isFiring is set, and StopFire
 * hides the beams and restarts the cooldown.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    public class SatelliteAssistHealWeapon : Weapon
    {
        /// <summary>
        /// 首次攻击CD
        /// </summary>
        public float firstFireCd = 5f;

        /// <summary>
        /// 首次攻击
        /// </summary>
        private bool first = true;

        /// <summary>
        /// 是否已经开火
        /// </summary>
        private bool fired = false;

        /// <summary>
        /// 枪口
        /// </summary>
        [Tooltip("枪口")]
        public List<Transform> outters;

        /// <summary>
        /// 武器基座
        /// </summary>
        [Tooltip("武器基座")]
        public Transform towerBase;

        /// <summary>
        /// 武器炮管
        /// </summary>
        [Tooltip("武器炮管")]
        public Transform towerGun;

        /// <summary>
        /// bulletGoList and bulletPsrList are filled together by the same spawn callback, so entry
        /// i in one list matches entry i in the other and the i-th chosen unit.
        /// </summary>
        private List<GameObject> bulletGoList = new List<GameObject>();

        private List<ParticleSystemRenderer> bulletPsrList = new List<ParticleSystemRenderer>();

        /// <summary>
        /// Pool key for the beam. When it is empty, Fire skips both the beam and the heal, and
        /// Update skips re-aiming.
        /// </summary>
        public string bullet = "satbullet2";

        /// <summary>
        /// 单位。
        /// </summary>
        private List<Health> chooseUnitHealths = new List<Health>();

        /// <summary>
        /// 技能持续时间
        /// </summary>
        private float skillDuration = 2f;

        /// <summary>
        /// tween动画
        /// </summary>
        private Tweener doTween;

        /// <summary>
        /// 是否游戏结束
        /// </summary>
        private bool isGameOver = false;

        private SatelliteBehavior satelliteBehavior;

        /// <summary>
        /// Returns true without turning, so firing never waits on aiming.
        /// </summary>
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
            isGameOver = false;
            // OnGameOver only raises isGameOver, which each heal tween checks on every step.
            BattleAgent.Instance.GameOverEvent += OnGameOver;
            satelliteBehavior = host.GetComponent<SatelliteBehavior>();
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            first = true;
            SatelliteHealWeaponAttr attr = weaponAttr as SatelliteHealWeaponAttr;
            // Starting at the current list count means a later enable only requests the beams
            // still missing. Each spawned beam stays hidden until Fire turns it on.
            for (int i = bulletGoList.Count; i < attr.unitCount; i++)
            {
                EzPool.TrySpawn(bullet, Vector3.zero, (go) =>
                {
                    bulletGoList.Add(go);
                    go.SetActive(false);
                    bulletPsrList.Add(go.GetComponent<ParticleSystemRenderer>());
                });
            }
        }

        /// <summary>
        /// Replaces the base start without calling it. It marks firing, stamps the cycle start that
        /// Fire's delay and duration checks use, and re-arms the one-shot heal through fired.
        /// </summary>
        public override void StartFire()
        {
            isFiring = true;
            lastStartFireTime = Time.time;
            fired = false;
        }

        public override bool CanFire()
        {
            return IsStateValid() && Spawner.Instance.IsNotEditMode();
        }

        /// <summary>
        /// Before the first shot, the wait is firstFireCd measured from lastFireTime, for example 5
        /// s. After that the base cooldown rules apply.
        /// </summary>
        public override bool IsStateValid()
        {
            if (first)
            {
                return Time.time - lastFireTime >= firstFireCd;
            }
            return base.IsStateValid();
        }

        public override void Fire()
        {
            // Cleared on the first Fire call, so only a later OnEnable brings back the firstFireCd
            // wait.
            first = false;
            // The heal runs once per cycle: fireActionTime after StartFire, after which fired
            // blocks repeats until the next StartFire.
            if (Time.time - lastStartFireTime >= fireActionTime && !fired)
            {
                fired = true;
                // Normal attacks keep their configured length, and skill casts use skillDuration
                // (2 s). This value also sets the heal tween length and the impact lifetime.
                fireDuration = isNormalAttack ? fireDuration : skillDuration;
                if (anim != null)
                {
                    anim.TryPlay(animName);
                }
                SatelliteHealWeaponAttr attr = weaponAttr as SatelliteHealWeaponAttr;
                chooseUnitHealths = UnitMgr.Instance.FindHealthRateLowerCount(targetTeam, attr.unitCount);
                for (int i = 0; i < chooseUnitHealths.Count; i++)
                {
                    Unit unit = chooseUnitHealths[i].GetComponent<Unit>();
                    Vector3 endPos = unit.GetPosition(GetSeed());
                    if (!string.IsNullOrEmpty(bullet))
                    {
                        if (bulletGoList.Count > 0)
                        {
                            // Beam i pairs with chosen unit i and is parented to the host so it
                            // travels with it.
                            if (bulletGoList[i] != null)
                            {
                                bulletGoList[i].SetActive(true);
                                bulletGoList[i].transform.parent = host.transform;
                            }
                            ParticleSystemRenderer psr = bulletPsrList[i];
                            if (psr != null)
                            {
                                // lengthScale stretches the beam to the muzzle-to-target distance.
                                // For example, a muzzle at (0,5,0) and a target at (0,5,12) give
                                // 12, and LookAt turns the beam along that line.
                                psr.lengthScale = Vector3.Distance(outters[0].position, endPos);
                                psr.transform.position = outters[0].position;
                                psr.transform.LookAt(endPos);
                            }
                            OnBulletHitTarget(towerGun.rotation, unit);
                        }
                    }
                }
            }
            // Checked on every call, so the cycle and its beams end fireDuration after StartFire.
            if (Time.time - lastStartFireTime >= fireDuration)
            {
                StopFire();
            }
        }

        public override void StopFire()
        {

            base.StopFire();
            // The cooldown is measured from the end of the cycle, not from its start.
            lastFireTime = Time.time;
            for (int i = 0; i < bulletGoList.Count; i++)
            {
                GameObject bullet = bulletGoList[i];
                if (bullet != null)
                {
                    bullet.SetActive(false);
                }
            }
        }

        public void OnGameOver(bool isWin)
        {
            isGameOver = true;
        }

        /// <summary>
        /// Each frame while firing, repeats Fire's beam placement so the beams follow moving
        /// targets. Null entries and dead units are skipped, and their beams are left where they
        /// were.
        /// </summary>
        protected void Update()
        {
            if (!string.IsNullOrEmpty(bullet) && chooseUnitHealths.Count > 0 && isFiring)
            {
                for (int i = 0; i < chooseUnitHealths.Count; i++)
                {
                    if (chooseUnitHealths[i] == null)
                    {
                        continue;
                    }
                    UnitId unitId = chooseUnitHealths[i].GetComponent<Unit>().UnitId;
                    GameObject bullet = bulletGoList[i];
                    if (unitId.IsDead)
                    {
                        continue;
                    }
                    Vector3 endPos = unitId.unit.GetPosition(GetSeed());
                    if (bullet != null && bullet.activeSelf && unitId != null && !unitId.IsDead)
                    {
                        bullet.transform.LookAt(endPos);
                    }
                    ParticleSystemRenderer psr = bulletPsrList[i];
                    if (psr != null)
                    {
                        psr.lengthScale = Vector3.Distance(outters[0].position, endPos);
                        psr.transform.position = outters[0].position;
                        psr.transform.LookAt(endPos);
                    }
                }
            }
        }

        /// <summary>
        /// Heals one target gradually. The tween drives tempValue linearly from 0 to attr.Damage *
        /// recoverHealthRate over fireDuration, and each step passes only the change since the
        /// previous step to ChangeHealth, so the steps add up to the full amount. For example,
        /// Damage 100, rate 0.4 and a 2 s duration give 40 health at about 20 per second.
        /// </summary>
        public void OnBulletHitTarget(Quaternion rotate, Unit target)
        {
            SatelliteHealWeaponAttr attr1 = weaponAttr as SatelliteHealWeaponAttr;
            float targetValue = attr.Damage * attr1.recoverHealthRate;
            float tempValue = 0;
            float previousValue = 0;
            Health health = target.GetComponent<Health>();
            fireDuration = isNormalAttack ? fireDuration : skillDuration;
            doTween = DOTween.To(() => tempValue, x =>
            {
                if (isGameOver)
                {
                    // On game over, the tween is completed so it stops running.
                    doTween.Complete();
                }
                previousValue = tempValue;
                tempValue = x;
                float realHeal;
                health.ChangeHealth(tempValue - previousValue, out realHeal);
            }, targetValue, fireDuration).SetEase(Ease.Linear);

            // 击中目标效果
            EzPool.TrySpawn(impact, target.transform.position, go =>
            {
                // The impact effect despawns after fireDuration, matching the length of the heal.
                go.GetComponent<AutoDespawn>().Time = fireDuration;
            });
        }
    }
}
