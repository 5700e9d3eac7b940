/*
 * Heals up to weaponCount damaged units of the host's side with beam effects. CanFire allows
 * firing while any non-excluded unit on that side is hurt, but Fire does nothing until ReadyAnim
 * has set isReady. Each Fire tick drops dead or full targets and refills the list through
 * FindTarget at most every findTargetInterval seconds. It then matches one pooled beam effect to
 * each target and heals all targets once fireRate has elapsed. Ammo drains by frame time, and
 * running out starts a reload and stops firing.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using UnityEngine.Extension;
using Animancer;

namespace Battle
{
    public class Hero8HealWeapon : RayWeapon
    {
        // 治疗目标
        List<UnitId> targets = new List<UnitId>();
        // 子弹特效
        List<GameObject> bulletGos = new List<GameObject>();
        /// <summary>
        /// Seconds between FindTarget calls while the target list is short.
        /// </summary>
        float findTargetInterval = 0.5f;
        public Transform outter;
        public NamedAnimancerComponent healAnim;

        Hero8HealWeaponAttr weaponAttr;
        bool isReady = false;
        float lastFindTargetTime;
        /// <summary>
        /// Number of beam effects already requested from the pool; new ones are requested only when
        /// targets.Count rises past this peak.
        /// </summary>
        int bulletCountNum;

        /// <summary>
        /// Does not call base.Awake, so it repeats the sound splitting and host lookup itself.
        /// </summary>
        protected override void Awake()
        {
            weaponAttr = GetComponent<Hero8HealWeaponAttr>();
            base.weaponAttr = weaponAttr;

            if (!string.IsNullOrEmpty(fireSound))
            {
                fireSounds = fireSound.Split(',');
            }
            if (!string.IsNullOrEmpty(hitSound))
            {
                hitSounds = hitSound.Split(',');
            }
            if (host == null)
            {
                host = GetComponentInParent<Unit>();
                if (host != null)
                {
                    attr = host.GetComponent<Attr>();
                }
            }
        }

        public override bool CanFire()
        {
            if (!IsStateValid())
            {
                return false;
            }
            // 若当前有我方已损血
            var units = host.unitTeam == UnitTeam.Friend ? UnitMgr.Instance.friends : UnitMgr.Instance.enemies;
            foreach (var u in units)
            {
                // Units without a Health component are skipped.
                if (!u.unitTag.HasTag(excludeTargetTag) && u.TryGetComponent(out Health health))
                {
                    if (health.health < health.maxHealth)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// A unit within 1 point of maxHealth counts as full, e.g. 99.5 of 100.
        /// </summary>
        bool IsUnitHealthFull(UnitId u)
        {
            var health = u.unit.GetComponent<Health>();
            return health.maxHealth - health.health < 1;
        }

        public override void Fire()
        {
            // isReady is set only in ReadyAnim.
            if (!isReady) { return; }
            // Iterates over a copy because entries are removed during the loop.
            foreach (var target in targets.ToArray())
            {
                if (target.IsDead || IsUnitHealthFull(target))
                {
                    targets.Remove(target);
                }
            }
            // FindTarget clears and rebuilds the whole list, so surviving targets may be reordered
            // or replaced.
            if (targets.Count < weaponAttr.weaponCount && Time.time - lastFindTargetTime >= findTargetInterval)
            {
                FindTarget();
            }
            // 子弹生成及多余隐藏
            int dif = targets.Count - bulletCountNum;
            for (int i = 0; i < dif; i++)
            {
                EzPool.TrySpawn(Bullet, Vector3.zero, go =>
                {
                    bulletGos.Add(go);
                }, true);
            }
            bulletCountNum = Mathf.Max(bulletCountNum, targets.Count);
            // Effects beyond the current target count are hidden but kept for reuse.
            for (int i = 0; i < bulletGos.Count - targets.Count; i++)
            {
                bulletGos[i + targets.Count].SetActive(false);
            }
            // Example: fireRate 1 heals all targets at most once per second.
            bool canHeal = lastFireTime + weaponAttr.fireRate <= Time.time;
            // The loop is also bounded by bulletGos.Count, since an effect is only listed once its
            // spawn callback has run.
            for (int i = 0; i < targets.Count && i < bulletGos.Count; i++)
            {
                var target = targets[i];
                var effGo = bulletGos[i];
                effGo.SetActive(true);
                var sp = outter.position;
                var ep = target.unit.transform.position;
                var effRender = effGo.GetComponent<ParticleSystemRenderer>();
                // lengthScale stretches the particles over the distance from outter to the target.
                effRender.lengthScale = Vector3.Distance(sp, ep);
                effRender.transform.position = sp;
                effRender.transform.LookAt(ep);

                // One shared lastFireTime is checked once per tick, so every target in a
                // tick is healed together.
                if (canHeal)
                {
                    var unit = target.unit;
                    target.unit.GetComponent<UnitView>().ShowHeal();
                    float healForMedicRate = BattleAgent.Instance.battleInfos[unit.GetComponent<Unit>().unitTeam].healRate;
                    // Example: damage 20 and a team healRate of 0.25 give 25 healing.
                    float heal = weaponAttr.damage * (1 + healForMedicRate);
                    unit.GetComponent<Health>().ChangeHealth(heal, out float _); 
                    BattleAgent.Instance.ShowNum(heal, unit.transform.position, true);
                    lastFireTime = Time.time;
                }
            }

            // 弹药减少，最后开始下一次的装弹
            weaponAttr.ammo -= Time.deltaTime;
            // Ammo counts seconds of healing, as frame time is subtracted each tick.
            if (weaponAttr.ammo <= 0)
            {
                weaponAttr.ammo = 0;
                StartReload();
                StopFire();
            }
        }
        public override bool Aim(Vector3 targetVector)
        {
            return true;
        }

        public override bool Aim()
        {
            return true;
        }

        /// <summary>
        /// Keeps the weaponCount units of the host's side with the most missing health. The first
        /// weaponCount hurt units fill the list; after that, a unit missing more than the kept unit
        /// with the least loss is added and that unit is removed. Example with weaponCount 2 and
        /// losses 10, 30, 20, 5: 10 and 30 fill it, 20 replaces 10, and 5 is skipped as it is not
        /// above 20.
        /// </summary>
        void FindTarget()
        {
            lastFindTargetTime = Time.time;
            targets.Clear();
            List<Health> healths = new List<Health>();
            Health GetLeastLossUnit()
            {
                Health leastHealth = null;
                double lose = double.MaxValue;
                foreach (var health in healths)
                {
                    var newLose = health.maxHealth - health.health;
                    // Starting from MaxValue lets any unit be chosen over the null start.
                    if (newLose < lose)
                    {
                        lose = newLose;
                        leastHealth = health;
                    }
                }
                return leastHealth;
            }
            // Found lazily the first time a replacement is considered, then recomputed after each
            // replacement.
            Health leastHealth = null;
            foreach (var u in host.unitTeam == UnitTeam.Enemy ? UnitMgr.Instance.enemies : UnitMgr.Instance.friends)
            {
                if (u.unitTag.HasTag(excludeTargetTag)) continue;
                var health = u.GetComponent<Health>();
                if (health == null)
                {
                    continue;
                }
                if (health.health < health.maxHealth)
                {
                    if (healths.Count < weaponAttr.weaponCount)
                    {
                        healths.Add(health);
                    }
                    else if (leastHealth == null || (health.maxHealth - health.health > leastHealth.maxHealth - leastHealth.health))
                    {
                        healths.Add(health);
                        if (leastHealth == null)
                        {
                            leastHealth = GetLeastLossUnit();
                        }
                        healths.Remove(leastHealth);
                        leastHealth = GetLeastLossUnit();
                    }
                }
            }
            // Targets follow the order of healths, not the amount of missing health.
            targets.AddRange(healths.Select(x => x.GetComponent<Unit>().UnitId));
        }

        void IdleAnim()
        {
            healAnim.TryPlay("stand");
        }

        /// <summary>
        /// Plays the ready pose and lets Fire start working.
        /// </summary>
        void ReadyAnim()
        {
            healAnim.TryPlay("skill_stand");
            isReady = true;
        }
    }
}
